// Web-service proxy of the Optimal Payments credit card service (CreditCardServiceV1, test service), in the
// form of a generated web reference; only the operation and the types the program uses.
// The service address is the setting PayStation_com_optimalpayments_test_webservices_CreditCardServiceV1 (this machine by default).
namespace PayStation.com.optimalpayments.test.webservices
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [DebuggerStepThrough()]
    [DesignerCategory("code")]
    [WebServiceBinding(Name = "CreditCardServiceV1SoapBinding", Namespace = "http://www.optimalpayments.com/creditcard/wsdl/v1")]
    public partial class CreditCardServiceV1 : SoapHttpClientProtocol
    {
        public CreditCardServiceV1()
        {
            // The address is read from application settings each time a proxy is constructed, and
            // setting Url on an instance afterwards redirects only that instance.
            this.Url = global::PayStation.Properties.Settings.Default.PayStation_com_optimalpayments_test_webservices_CreditCardServiceV1;
        }

        /// <summary>
        /// With an empty SOAPAction and literal, bare parameters, the request object itself becomes
        /// the SOAP body element instead of being wrapped in an element named after the operation.
        /// </summary>
        [SoapDocumentMethod("", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Bare)]
        [return: XmlElement("ccTxnResponseV1", Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
        public CCTxnResponseV1 ccPurchase([XmlElement(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")] CCAuthRequestV1 ccAuthRequestV1)
        {
            // Invoke serializes the request, sends it and blocks until the reply is read. A SOAP
            // fault or a transport failure arrives as an exception, not as a response object.
            object[] results = this.Invoke("ccPurchase", new object[] { ccAuthRequestV1 });
            // The bare style yields one result, the ccTxnResponseV1 element, so index 0 is the
            // whole response.
            return ((CCTxnResponseV1)(results[0]));
        }
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public partial class CCAuthRequestV1
    {
        public MerchantAccountV1 merchantAccount;
        public string merchantRefNum;
        public string amount;
        public CardV1 card;
        public BillingDetailsV1 billingDetails;
        public string customerIP;
        public ProductTypeV1 productType;
        /// <summary>
        /// XmlSerializer writes productType only when productTypeSpecified is true. Otherwise the
        /// element is left out, even though productType already holds M, its first and default
        /// member.
        /// </summary>
        [XmlIgnore()]
        public bool productTypeSpecified;
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public partial class MerchantAccountV1
    {
        public string accountNum;
        public string storeID;
        public string storePwd;
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public partial class CardV1
    {
        public string cardNum;
        public CardExpiryV1 cardExpiry;
        public CardTypeV1 cardType;
        [XmlIgnore()]
        public bool cardTypeSpecified;
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public partial class CardExpiryV1
    {
        /// <summary>
        /// These are plain ints with no Specified flag, so both are always sent, and an expiry
        /// never filled in goes out as month 0 and year 0.
        /// </summary>
        public int month;
        public int year;
    }

    /// <summary>
    /// Member names are written verbatim as element text. An unset cardType holds VI, the first
    /// member, and it is sent only once cardTypeSpecified is set.
    /// </summary>
    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public enum CardTypeV1
    {
        VI,
        AM,
        MC,
        CB,
        N,
        DC,
        JC,
        DI,
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public partial class BillingDetailsV1
    {
        public CardPayMethodV1 cardPayMethod;
        [XmlIgnore()]
        public bool cardPayMethodSpecified;
        public string firstName;
        /// <summary>
        /// Item is written as region when it holds a string and as state when it holds a StateV1; a
        /// value of any other type makes serialization throw.
        /// </summary>
        [XmlElement("region", typeof(string))]
        [XmlElement("state", typeof(StateV1))]
        public object Item;
        public CountryV1 country;
        [XmlIgnore()]
        public bool countrySpecified;
        public string zip;
        public string phone;
        public string email;
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public enum CardPayMethodV1
    {
        WEB,
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public enum StateV1
    {
        CA,
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public enum CountryV1
    {
        US,
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public enum ProductTypeV1
    {
        M,
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public enum DecisionV1
    {
        ACCEPTED,
        ERROR,
        DECLINED,
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public partial class CCTxnResponseV1
    {
        public string confirmationNumber;
        /// <summary>
        /// The field has no Specified flag, so a reply without a decision element leaves it at
        /// ACCEPTED, the first member.
        /// </summary>
        public DecisionV1 decision;
        public string code;
        public string description;
        public string authCode;
        /// <summary>
        /// Each detail element in the reply becomes one array entry, with no wrapper element around
        /// them; when there are none, the array stays null.
        /// </summary>
        [XmlElement("detail")]
        public DetailV1[] detail;
    }

    [Serializable()]
    [XmlType(Namespace = "http://www.optimalpayments.com/creditcard/xmlschema/v1")]
    public partial class DetailV1
    {
        public string tag;
        public string value;
    }
}
