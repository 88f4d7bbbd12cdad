/*
 * Writes one time-stamped line per call and creates the data folder first if it is missing. Every
 * failure is swallowed, so logging never throws back to the caller.
 */
using System;
using System.IO;
using MileVio.Global_Class;

namespace PayStation.Global_Class
{
    /// <summary>
    /// Appends time-stamped lines to PayStationLog.txt beside the data file.
    /// </summary>
    public class SysLog
    {
        public static void LogWriter(string strMessage)
        {
            try
            {
                if (!Directory.Exists(PayStationCls.psdbFolder))
                {
                    Directory.CreateDirectory(PayStationCls.psdbFolder);
                }
                // File.AppendText creates the file when it is absent, and the using block closes
                // it after each line, so no handle stays open between calls.
                using (StreamWriter sw = File.AppendText(PayStationCls.psdbFolder + @"\PayStationLog.txt"))
                {
                    sw.WriteLine(DateTime.Now.ToString() + " : " + strMessage);
                }
            }
            catch
            {
            }
        }
    }
}
