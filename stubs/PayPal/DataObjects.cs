// Stand-in for the PayPal Payflow Pro .NET SDK (namespace PayPal.Payments.DataObjects): the data of one sale
// (merchant log-in, amount, customer, card) and the answer to it.
namespace PayPal.Payments.DataObjects
{
    public class UserInfo
    {
        public UserInfo(string user, string vendor, string partner, string password)
        {
            User = user;
            Vendor = vendor;
            Partner = partner;
            Password = password;
        }

        public string User { get; private set; }

        public string Vendor { get; private set; }

        public string Partner { get; private set; }

        public string Password { get; private set; }
    }

    public class Currency
    {
        public Currency(decimal amount)
        {
            Amount = amount;
        }

        public decimal Amount { get; private set; }
    }

    public class Invoice
    {
        public Currency Amt { get; set; }
    }

    public class CustomerInfo
    {
        public string CustId { get; set; }
    }

    public class CreditCard
    {
        /// <param name="acct">The card number.</param>
        /// <param name="expDate">The expiry date as MMYY.</param>
        public CreditCard(string acct, string expDate)
        {
            Acct = acct;
            ExpDate = expDate;
        }

        public string Acct { get; private set; }

        public string ExpDate { get; private set; }

        public string Name { get; set; }
    }

    public class CardTender
    {
        public CardTender(CreditCard card)
        {
            Card = card;
        }

        public CreditCard Card { get; private set; }

        public string ChkType { get; set; }
    }

    public class Response
    {
        internal Response(TransactionResponse transactionResponse)
        {
            TransactionResponse = transactionResponse;
        }

        public TransactionResponse TransactionResponse { get; private set; }
    }

    /// <summary>Result 0 is an approval; any other value a refusal, told by RespMsg.</summary>
    public class TransactionResponse
    {
        public int Result { get; internal set; }

        public string RespMsg { get; internal set; }

        public string AuthCode { get; internal set; }

        public string Pnref { get; internal set; }
    }
}
