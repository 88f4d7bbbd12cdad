// Stand-in for the PayPal Payflow Pro .NET SDK (namespaces PayPal.Payments.Transactions,
// PayPal.Payments.Communication, PayPal.Payments.Common.Utility, Payflow_dotNET): a sale and its submission.
// The stand-in is a billing service that reaches no server: it declines every sale unless a test has set
// SaleTransaction.Approve.
using System;
using System.Globalization;
using System.Threading;
using PayPal.Payments.Communication;
using PayPal.Payments.DataObjects;

namespace PayPal.Payments.Transactions
{
    public class SaleTransaction
    {
        private static int lastAuthCode = 100000;

        public SaleTransaction(UserInfo userInfo, PayflowConnectionData payflowConnectionData, Invoice invoice,
            CardTender tender, string requestId)
        {
            UserInfo = userInfo;
            Connection = payflowConnectionData;
            Invoice = invoice;
            Tender = tender;
            RequestId = requestId;
        }

        /// <summary>Set only by a test's own call: then every sale submitted is approved.</summary>
        public static bool Approve { get; set; }

        public UserInfo UserInfo { get; private set; }

        public PayflowConnectionData Connection { get; private set; }

        public Invoice Invoice { get; private set; }

        public CardTender Tender { get; private set; }

        public string RequestId { get; private set; }

        public string Verbosity { get; set; }

        public Response SubmitTransaction()
        {
            var answer = new TransactionResponse { Pnref = "V" + Guid.NewGuid().ToString("N").Substring(0, 11).ToUpperInvariant() };
            if (Approve)
            {
                answer.Result = 0;
                answer.RespMsg = "Approved";
                answer.AuthCode = Interlocked.Increment(ref lastAuthCode).ToString(CultureInfo.InvariantCulture);
            }
            else
            {
                answer.Result = 12;
                answer.RespMsg = "Declined";
            }
            return new Response(answer);
        }
    }
}

namespace PayPal.Payments.Communication
{
    /// <summary>Where sales would be sent; the stand-in sends nothing.</summary>
    public class PayflowConnectionData
    {
    }
}

namespace PayPal.Payments.Common.Utility
{
    public static class PayflowUtility
    {
        /// <summary>A new unique request id on every read.</summary>
        public static string RequestId
        {
            get { return Guid.NewGuid().ToString("N"); }
        }
    }
}

namespace Payflow_dotNET
{
    /// <summary>Only makes the namespace (named in callers' using lines) exist in this assembly.</summary>
    internal static class NamespaceMarker
    {
    }
}
