/*
 * Two serializable data holders for a pay station's setup: a device identified by vendor and
 * product strings, and one large settings object with receipt, password, path, per-gateway
 * credential, database and email fields. Neither class has logic or validation; callers read and
 * write the properties directly. Apart from sSharedPath, every property starts at its type's
 * default (null, false or 0).
 */
using System;

namespace MileVio.Global_Class
{
    /// <summary>
    /// The attribute lets runtime serializers that honour it write this type's fields, including
    /// the hidden backing field of each auto-property.
    /// </summary>
    [Serializable]
    public class PayStationDeviceCls
    {
        /// <summary>
        /// Both identifiers are plain strings, so no numeric range or format is enforced when they
        /// are set.
        /// </summary>
        public string vendorID { get; set; }
        public string productId { get; set; }
    }

    [Serializable]
    public class PayStationSetUpConfigCls
    {
        public int PayStationId { get; set; }
        public string PayStationName { get; set; }

        public string receptHdr1 { get; set; }
        public string receptHdr2 { get; set; }
        public int tranDate { get; set; }

        public bool printOrg { get; set; }
        public bool printCard { get; set; }

        public string password { get; set; }
        public string passwordHint { get; set; }

        public string batchFormat { get; set; }
        public string sdPath { get; set; }

        /// <summary>
        /// This is the only property with an explicit field and initializer, so a fresh instance
        /// returns "" here while every other string property returns null.
        /// </summary>
        private string _sSharedPath = "";
        public string sSharedPath { get { return _sSharedPath; } set { _sSharedPath = value;} }
        
        public string acpPath { get; set; }

        public string IagentCode { get; set; }
        public string IagentPassword { get; set; }
        public string BSmerchantID { get; set; }
        public string MerchantAcct { get; set; }
        public string StoreID { get; set; }
        public string StorePwd { get; set; }

        // merchant ID for Bean stream
        public string BSusername { get; set; }
        public string BSpassword { get; set; }
        public string BSprofileCode { get; set; }
        public string BSemail { get; set; }
        public string BSAddress { get; set; }
        public string BScity { get; set; }
        public string BSstate { get; set; }
        public string BSZipcode { get; set; }
        public string BScountry { get; set; }
        public string BSphone { get; set; }

        //merchant id for payment navigator
        public string PNusername { get; set; }
        public string PNsharedsecret { get; set; }
        public string PNpassword { get; set; }
        public string PNtoken { get; set; }
        public string PNprn { get; set; }
        public string PNwebusername { get; set; }
        public string PNwebpassword { get; set; }

        // merchant id
        public string MstoreID { get; set; }
        public string Mapitoken { get; set; }

        // merchant id For Paypal Payment
        public string PayPalVendorID { get; set; }
        public string PayPalPartner { get; set; }
        public string PayPalUsername { get; set; }
        public string PayPalPassword { get; set; }

        /// <summary>
        /// Like every bool in this class, this flag is false on a newly created instance until set.
        /// </summary>
        public bool disablePassword { get; set; }
        public bool custombatch { get; set; }

        public string changeconn { get; set; }        
        public string dbserver { get; set; }
        public string dbdatabase { get; set; }
        public string cusername { get; set; }
        public string cpassword { get; set; }

        public string cardtype { get; set; }

        public string sTransactionKey { get; set; }
        public string sLoginID { get; set; }
        /// <summary>
        /// These two flags are independent, and nothing here stops both from being true at once.
        /// </summary>
        public bool IsBeanStream { get; set; }
        public bool IsOptimal { get; set; }

        public bool IsEmailSend { get; set; }
        public string strEmail { get; set; }
        public string strReplyEmail { get; set; }
        public bool IsHolderEmail { get; set; }

    }
}
