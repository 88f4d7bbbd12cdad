using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Xml.Serialization;
using PayStation.Global_Class;

namespace MileVio.Global_Class
{
    /// <summary>
    /// Shared state and helpers of the station: where the data file and its backups live, how it
    /// is encrypted, the licence state strings, the sync result strings and the gateway constants.
    /// </summary>
    public partial class PayStationCls
    {
        // Built up by the setup form as ", "-separated card codes; starts empty, not null.
        public string strCardType = "";

        #region Data file paths
        public static string psdbFolder = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Paystation\mdb";
        public static string psdbPath = psdbFolder + @"\PayStationDb.PSE";
        public static string BackupPath = psdbFolder + @"\PayStationDb_Backup.PSE";
        #endregion

        #region State
        // "lock", "demo" or "full", set by RegistrySettings.SetSoftwareStatus.
        public static string SoftwareStatus = "";
        // The organisation name held in the licence key; "" when there is none.
        public static string OrgName = "";
        public static string PayStationVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        // Master password that opens any restore file; none is set.
        public static string sMasterPwd = "";
        // Card reader defaults (USB Vendor ID and Product Code).
        public static string DefaultVendorId = "0980";
        public static string DefaultProductId = "9025";
        public static string strtestconn = "";
        public static string strvalidconn = "";
        public static string strdownloadnewversion = "";
        public static string strMatches = "";
        public static string strunMatch = "";
        public static string strpopwindow = "";
        public static bool isProcessRunning = false;
        public static bool ispaymentdone = false;
        public static bool isProcessExcelbid = false;
        #endregion

        #region Gateway constants
        public static string BEANSTREAM_SERVER = PayStation.Properties.Settings.Default.BeanstreamServer;
        public static string TERM_URL = PayStation.Properties.Settings.Default.BeanstreamTermUrl;
        // First four characters of the Beanstream merchant IDs that are accepted, comma-separated
        // in the BeanstreamMerchantPrefixes setting (PayStation.exe.config).
        public static string[] MerchantPREFIX { get { return PayStation.Properties.Settings.Default.BeanstreamMerchantPrefixes.Split(','); } }
        // iATS reject codes and their messages.
        public static Dictionary<string, string> IATSErrorCodeDic = new Dictionary<string, string>();
        #endregion

        // Key of the query values and registry values.
        private const string sCryptKey = "AZPaySta";

        /// <summary>
        /// Writes the store to the file as XML, DES-encrypted with the 8-character key.
        /// </summary>
        public static void EncryptAndSerialize(string filename, PayStationDbCls obj, string encryptionKey)
        {
            DESCryptoServiceProvider key = new DESCryptoServiceProvider();
            key.Key = Encoding.ASCII.GetBytes(encryptionKey);
            key.IV = Encoding.ASCII.GetBytes(encryptionKey);
            using (FileStream fs = File.Open(filename, FileMode.Create))
            using (CryptoStream cs = new CryptoStream(fs, key.CreateEncryptor(), CryptoStreamMode.Write))
            {
                XmlSerializer xmlser = new XmlSerializer(typeof(PayStationDbCls));
                xmlser.Serialize(cs, obj);
            }
        }

        /// <summary>
        /// Reads a store written by EncryptAndSerialize with the same key.
        /// </summary>
        public static PayStationDbCls DecryptAndDeserialize(string filename, string encryptionKey)
        {
            DESCryptoServiceProvider key = new DESCryptoServiceProvider();
            key.Key = Encoding.ASCII.GetBytes(encryptionKey);
            key.IV = Encoding.ASCII.GetBytes(encryptionKey);
            using (FileStream fs = File.Open(filename, FileMode.Open, FileAccess.Read))
            using (CryptoStream cs = new CryptoStream(fs, key.CreateDecryptor(), CryptoStreamMode.Read))
            {
                XmlSerializer xmlser = new XmlSerializer(typeof(PayStationDbCls));
                return (PayStationDbCls)xmlser.Deserialize(cs);
            }
        }

        /// <summary>
        /// Copies the data file to the shadow database folder of the setup (or the program folder
        /// when that folder is not there) as "PayStationName.PSE".
        /// </summary>
        public static void ShadowDatabackup()
        {
            string Shdbpath = "", FileName = "";
            try
            {
                if (PayStationMainDbCls.dbobj != null)
                {
                    if (PayStationMainDbCls.dbobj.setobj != null)
                    {
                        if (PayStationMainDbCls.dbobj.setobj.Count > 0)
                        {
                            if (PayStationMainDbCls.dbobj.setobj[0].sdPath != "")
                            {
                                if (Directory.Exists(PayStationMainDbCls.dbobj.setobj[0].sdPath))
                                    Shdbpath = Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].sdPath);
                                else
                                    Shdbpath = Application.StartupPath;
                            }
                            else
                            {
                                Shdbpath = Application.StartupPath;
                            }
                            if (Shdbpath == "")
                            {
                                MessageBox.Show("Please set a shadow database path in the SETUP form to create shadow data backup");
                                return;
                            }
                            if (File.Exists(psdbPath))
                            {
                                FileName = PayStationMainDbCls.dbobj.setobj[0].PayStationName + ".PSE";
                                File.Copy(psdbPath, Shdbpath + "\\" + FileName, true);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToString().StartsWith("C"))
                {
                    MessageBox.Show("PayStation Pro can’t find your shadow database file with the path: " + Shdbpath + "\\" + FileName + ".  Did you remove the drive it’s stored on?  The shadow backup file will not be updated with this change. Please reconnect your drive or enter a new path for the shadow database in the setup menu. Once reset, the backup file will be updated with the next swipe.");
                }
                else
                {
                    SysLog.LogWriter("frmPayStation - ShadowDatabackup() - " + ex.Message);
                }
            }
        }

        /// <summary>
        /// Backup: copies the data file to a .PSE file the user picks (e.g. on a memory key), to be
        /// merged later with Restore.
        /// </summary>
        public static void filecopy()
        {
            try
            {
                SaveFileDialog sfd = new SaveFileDialog();
                sfd.Filter = "PayStation Files (*.PSE)|*.PSE";
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    File.Copy(psdbPath, sfd.FileName, true);
                    MessageBox.Show("Backup completed successfully.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("PayStationCls - filecopy() - " + ex.Message);
            }
        }

        /// <summary>
        /// False, with a message, when the data file cannot be found at its path.
        /// </summary>
        public static bool checkDbFilePath()
        {
            if (File.Exists(psdbPath))
            {
                return true;
            }
            MessageBox.Show("PayStation could not find your network share folder. Please reconnect to sync transaction records or use Backup to save records to a memory key for manual sync using the Restore tool.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// TripleDES (ECB, PKCS7) of the text, Base64; the key is MD5-hashed when useHashing.
        /// </summary>
        public static string Encrypt(string toEncrypt, bool useHashing)
        {
            byte[] toEncryptArray = Encoding.UTF8.GetBytes(toEncrypt);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = GetKeyArray(useHashing);
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            byte[] resultArray = tdes.CreateEncryptor().TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tdes.Clear();
            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        private static string Decrypt(string cipherString, bool useHashing)
        {
            byte[] toDecryptArray = Convert.FromBase64String(cipherString);
            TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider();
            tdes.Key = GetKeyArray(useHashing);
            tdes.Mode = CipherMode.ECB;
            tdes.Padding = PaddingMode.PKCS7;
            byte[] resultArray = tdes.CreateDecryptor().TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);
            tdes.Clear();
            return Encoding.UTF8.GetString(resultArray);
        }

        private static byte[] GetKeyArray(bool useHashing)
        {
            if (useHashing)
            {
                MD5CryptoServiceProvider hashmd5 = new MD5CryptoServiceProvider();
                byte[] keyArray = hashmd5.ComputeHash(Encoding.UTF8.GetBytes(sCryptKey));
                hashmd5.Clear();
                return keyArray;
            }
            return Encoding.UTF8.GetBytes(sCryptKey);
        }

        // The licence values in the registry.
        public static string EncryptRegKey(string strValue)
        {
            return Encrypt(strValue, true);
        }

        public static string DecryptRegKey(string strValue)
        {
            return Decrypt(strValue, true);
        }

        /// <summary>
        /// Keeps letters, digits, space, '.', '-' and '_', so a value cannot break a CSV line.
        /// </summary>
        public static string RemoveSplCharacter(string strValue)
        {
            return Regex.Replace(Convert.ToString(strValue), "[^0-9a-zA-Z._ -]+", "");
        }

        public static void OpenMileVioURL()
        {
            try
            {
                Process.Start(PayStation.Properties.Settings.Default.MileVioURL);
            }
            catch (Exception ex)
            {
                SysLog.LogWriter("PayStationCls - OpenMileVioURL() - " + ex.Message);
            }
        }
    }
}
