/*
 * Keeps one imported setup profile in static fields, so the import form and the setup form
 * exchange it without passing any object. Every access in the process sees the same single copy.
 * Because there is no instance to discard, clearing the profile means assigning each field back.
 */
namespace PayStation.Global_Class
{
    /// <summary>
    /// A setup profile read by Import.frmImportXlsData, applied by frmSetupConfig_Load and then
    /// cleared. The strings start as "" (not null): the setup form tests them against "".
    /// </summary>
    public class ImportPSData
    {
        public static string PaystationName = "";
        public static string Header1 = "";
        public static string Header2 = "";
        public static string TransactionDate = "";
        public static string TransactionDateType = "";
        public static string PrintReceipt1 = "";
        public static string PrintReceipt2 = "";
        public static string Password = "";
        public static string ConfirmPassword = "";
        public static string PasswordHint = "";
        public static string Backup = "";
        public static string ACP = "";
        public static string MerchantID = "";
        public static string UserLogin = "";
        public static string MPassword = "";
        public static string sTranKey = "";
        public static string sLoginID = "";
        public static string strEmail = "";
        public static string strReplyEmail = "";
        /// <summary>
        /// SqlDbcon is kept beside the separate server, database, user and password parts, and this
        /// class does not derive one from the others.
        /// </summary>
        public static string SqlDbcon = "";
        public static string SqlServername = "";
        public static string Sqldbname = "";
        public static string Sqlusername = "";
        public static string Sqlpassword = "";
        public static string Swipecardtype = "";
        public static string sMerchantAcct = "";
        public static string sStoreID = "";
        public static string sStorePwd = "";
        public static string sSharedPath = "";
        /// <summary>
        /// The flags start with IsBeanStream true and the other three false, so an import that sets
        /// none of them leaves IsBeanStream true.
        /// </summary>
        public static bool IsBeanStream = true;
        public static bool IsOptimal = false;
        public static bool IsEmailSend = false;
        public static bool IsHolderEmail = false;
    }
}
