/*
 * Stores, reads and checks the program's activation data in the current user's registry subkey
 * SOFTWARE\PayStation. SetIntialKeys creates that subkey and its six values the first time.
 * ApplyRegistrySettings checks a key, serial and password with ValidateActivationKey and, if they
 * pass and the subkey exists, overwrites the stored triple through UpdateKeyInformation.
 * SetSoftwareStatus reads the six values back through GetRegKeySettings and sets
 * PayStationCls.SoftwareStatus to "lock", "demo" or "full". Every value passes through
 * SetEncValues on write and GetDecValues on read. Failures in most methods are shown in a message
 * box and written to SysLog.
 */
using MileVio.Global_Class;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using PayStation.Global_Class;
using Microsoft.VisualBasic;


namespace PayStation.Global_Class
{
    class RegistrySettings
    {
        public static string ApplyRegistrySettings(string strKey, string strSerial, string strPassword)
        {
            // The result stays "notvalid" when validation fails or an exception is caught, and
            // becomes "corrupt" when the input is valid but the subkey is missing.
            string ssend = "notvalid";
            try
            {
                if (ValidateActivationKey(strKey, strSerial, strPassword) == true)
                {
                    // The subkey is opened read-only here only to test that it exists; the
                    // writable handle is opened in UpdateKeyInformation.
                    RegistryKey SWINSkey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\PayStation");
                    if (SWINSkey != null)
                    {
                        ssend = UpdateKeyInformation(strKey, strSerial, strPassword);
                    }
                    else
                    {
                        ssend = "corrupt";
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("RegistrySettings - ApplyRegistrySettings() - " + ex.Message);
            }
            return ssend;
        }

        public static string SetEncValues(string strValues)
        {
            // Empty strings skip encryption, so an empty registry value stays empty and can later
            // be tested with == "".
            if (strValues != "")
            {
                strValues = PayStationCls.EncryptRegKey(strValues);
            }
            return strValues;
        }

        public static string GetDecValues(string strValues)
        {
            // Empty strings skip decryption, matching SetEncValues.
            if (strValues != "")
            {
                strValues = PayStationCls.DecryptRegKey(strValues);
            }
            return strValues;
        }

        /// <summary>
        /// Derives an expected serial and password from the trimmed key and returns true only when
        /// both given values match exactly; any exception yields false.
        /// </summary>
        public static bool ValidateActivationKey(string strKey, string strSerial, string strPassword)
        {
            bool bRetn = false;
            try
            {   
                Int32 k = 0;
                Int32 intCheckSum = 0;
                string strActivationKey = null;
                string strChildKey = null;
                string strSerailKey = null;
                string strSerail = null;
                string strPass = null;

                //FIRST PORTION
                strActivationKey = Strings.Trim(strKey);
                intCheckSum = 0;
                // Each group uses the same fold: for k from 1 up to the key length, the sum is
                // doubled and the character code at 1-based position k, times a weight, is added.
                // The sum is then reduced modulo 10000 and padded to four digits. For example, for
                // the key "AB" with weight k*k*k, the sum is 65, then 2*65 + 8*66 = 658, giving
                // "0658".
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (k * k * k) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                // strChildKey starts as null, and C# concatenation treats null as empty, so the
                // first group is not prefixed.
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");
                strChildKey = strChildKey + "-";

                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (k * k) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");
                strChildKey = strChildKey + "-";

                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (k) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");
                strChildKey = strChildKey + "-";

                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");

                // The first four groups, using weights k^3, k^2, k and 1, form the first part of
                // the expected serial.
                strSerailKey = strChildKey;

                //SECOND PORTION

                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (k * k * k * k) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                // The weight k^4 gives the fifth serial group, which is appended after the first
                // four at the check below.
                strPass = Strings.Format(intCheckSum, "0000");

                // The weights 2k^3, 3k^2, 4k and the constant 5 build the four groups of the
                // expected password.
                strChildKey = "";
                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (2 * k * k * k) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");
                strChildKey = strChildKey + "-";

                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (3 * k * k) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");
                strChildKey = strChildKey + "-";

                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (4 * k) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");
                strChildKey = strChildKey + "-";

                intCheckSum = 0;
                for (k = 1; k <= Strings.Len(strActivationKey); k++)
                {
                    intCheckSum = (2 * (intCheckSum) + (5) * (Strings.Asc(Strings.Mid(strActivationKey, k, 1))));
                }
                intCheckSum = Convert.ToInt32(intCheckSum % 10000);
                strChildKey = strChildKey + Strings.Format(intCheckSum, "0000");

                strSerail = strChildKey;

                //CHECK
                if (strSerial == (strSerailKey + "-" + strPass))
                {
                    if (strPassword == strSerail)
                    {
                        bRetn = true;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("RegistrySettings - ValidateActivationKey() - " + ex.Message);
                bRetn = false;
            }
            return bRetn;
        }

        public static string UpdateKeyInformation(string strKey, string strSerial, string strPassword)
        {
            // If the subkey does not exist, skey is null, SetValue throws, and the catch leaves
            // the result "notvalid".
            string bretn = "notvalid";
            try
            {
                // for get the certain subkey with write permissions
                RegistryKey skey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\PayStation", true);
                skey.SetValue("PayAuth1", SetEncValues(strKey), RegistryValueKind.String);
                skey.SetValue("PayAuth2", SetEncValues(strSerial), RegistryValueKind.String);
                skey.SetValue("PayAuth3", SetEncValues(strPassword), RegistryValueKind.String);
                // DateTime.Now.ToString() uses the current culture's format, so the stored text
                // depends on the machine's regional settings.
                skey.SetValue("PaydtAuth", SetEncValues(DateTime.Now.ToString()), RegistryValueKind.String); 
                bretn = "valid";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("RegistrySettings - UpdateKeyInformation() - " + ex.Message);
            }
            return bretn;
        }
        public static string UpdateCurrentUsedDate()
        {
            string bretn = "notvalid";
            try
            {
                // for get the certain subkey with write permissions
                RegistryKey skey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\PayStation", true);
                skey.SetValue("Paydtlst", SetEncValues(DateTime.Now.ToString()), RegistryValueKind.String);
                bretn = "valid";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("RegistrySettings - UpdateCurrentUsedDate() - " + ex.Message);
            }
            return bretn;
        }

        public static void SetIntialKeys(string strKey, string strSerial, string strPassword)
        {
            try
            {
                RegistryKey skey = null;
                // The values are written only when the subkey is absent, so an existing
                // installation keeps its stored key, dates and activation.
                skey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\PayStation", true);
                if (skey == null)
                {
                    skey = Microsoft.Win32.Registry.CurrentUser;
                    skey = skey.OpenSubKey("SOFTWARE", true);
                    // The handle returned by CreateSubKey is discarded, and the new subkey is
                    // reopened with write access on the next step.
                    skey.CreateSubKey("PayStation");

                    skey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\PayStation", true);
                    skey.SetValue("PayAuth1", SetEncValues(strKey), RegistryValueKind.String);
                    skey.SetValue("PayAuth2", SetEncValues(strSerial), RegistryValueKind.String);
                    skey.SetValue("PayAuth3", SetEncValues(strPassword), RegistryValueKind.String);
                    // The install time and the last-used time both start at the current time.
                    skey.SetValue("PaydtIns", SetEncValues(DateTime.Now.ToString()), RegistryValueKind.String);
                    skey.SetValue("Paydtlst", SetEncValues(DateTime.Now.ToString()), RegistryValueKind.String);
                    // The activation time starts empty; SetEncValues returns "" unchanged.
                    skey.SetValue("PaydtAuth", SetEncValues(""), RegistryValueKind.String);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("RegistrySettings - SetIntialKeys() - " + ex.Message);
            }
        }

        /// <summary>
        /// Indices follow the order in GetRegKeySettings: 0 to 2 are the key, serial and password,
        /// 3 is the install time, 4 is the last-used time and 5 is the activation time. Index 5 is
        /// not checked here.
        /// </summary>
        public static void SetSoftwareStatus()
        {
            List<string> objKeys = GetRegKeySettings();
            if (objKeys == null)
            {
                PayStationCls.SoftwareStatus = "lock";
            }
            else
            {
                // A missing install or last-used time locks the program before the auth values are
                // looked at.
                if (!(objKeys.Count == 6)) { PayStationCls.SoftwareStatus = "lock"; }
                else if (objKeys[3] == "" || objKeys[4] == "") { PayStationCls.SoftwareStatus = "lock"; }
                else if (objKeys[0] == "" && objKeys[1] == "" && objKeys[2] == "")
                {
                    PayStationCls.SoftwareStatus = "demo";
                    RegistrySettings.UpdateCurrentUsedDate();
                }
                else
                {
                    // Otherwise the stored triple is validated again on each call, so stored
                    // values that were changed by hand lead to "lock".
                    if (RegistrySettings.ValidateActivationKey(objKeys[0], objKeys[1], objKeys[2]) == false) { PayStationCls.SoftwareStatus = "lock"; }
                    else
                    {
                        PayStationCls.SoftwareStatus = "full";
                        RegistrySettings.UpdateCurrentUsedDate();
                    }
                }
            }
        }
        /// <summary>
        /// Returns null when the subkey is missing, and otherwise a list of exactly six decrypted
        /// values.
        /// </summary>
        public static List<string> GetRegKeySettings()
        {
            List<string> objKeyList = new List<string>();
            // The subkey is opened with write access even though it is only read here.
            RegistryKey skey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("SOFTWARE\\PayStation", true);
            // A missing subkey also clears PayStationCls.OrgName.
            if (skey == null) { objKeyList = null; PayStationCls.OrgName = ""; }
            else
            {
                // If a value is absent, GetValue returns null and ToString throws; this method has
                // no catch, so the exception reaches the caller.
                objKeyList.Add(RegistrySettings.GetDecValues(skey.GetValue("PayAuth1").ToString()));
                objKeyList.Add(RegistrySettings.GetDecValues(skey.GetValue("PayAuth2").ToString()));
                objKeyList.Add(RegistrySettings.GetDecValues(skey.GetValue("PayAuth3").ToString()));
                objKeyList.Add(RegistrySettings.GetDecValues(skey.GetValue("PaydtIns").ToString()));
                objKeyList.Add(RegistrySettings.GetDecValues(skey.GetValue("Paydtlst").ToString()));
                objKeyList.Add(RegistrySettings.GetDecValues(skey.GetValue("PaydtAuth").ToString()));

                // OrgName is set to the decrypted PayAuth1 value, which is the same string as the
                // first list entry.
                PayStationCls.OrgName = RegistrySettings.GetDecValues(skey.GetValue("PayAuth1").ToString());
            }
            return objKeyList;
        }


    }
}
