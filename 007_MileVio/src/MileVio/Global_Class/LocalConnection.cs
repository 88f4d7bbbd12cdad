using System;
using System.Data.OleDb;
using System.IO;
using System.Text.RegularExpressions;

namespace MileVio.Global_Class
{
    /// <summary>
    /// The station's own Access database (PayStation.mdb beside the data file) that holds the swipe
    /// and payment tables of the local reports (tblSwipeInfo, tblPayment), and the adapter that
    /// fills them. A missing file is made from the schema shipped beside the program
    /// (Database\PayStationLocal.sql, one statement per paragraph).
    /// </summary>
    public class LocalConnection
    {
        public static OleDbDataAdapter LocalSqlDataAdapter;

        public static string LocalDbPath
        {
            get { return PayStationCls.psdbFolder + @"\PayStation.mdb"; }
        }

        public static OleDbConnection LocalDbConnection
        {
            get
            {
                OleDbConnection conn = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + LocalDbPath);
                if (!File.Exists(LocalDbPath))
                {
                    Directory.CreateDirectory(PayStationCls.psdbFolder);
                    File.WriteAllBytes(LocalDbPath, new byte[0]);
                    conn.Open();
                    foreach (string statement in Regex.Split(File.ReadAllText(Path.Combine(Path.GetDirectoryName(new Uri(typeof(LocalConnection).Assembly.CodeBase).LocalPath), "Database", "PayStationLocal.sql")), @"\r?\n[ \t]*\r?\n"))
                    {
                        if (statement.Trim() != "")
                        {
                            using (OleDbCommand cmd = new OleDbCommand(statement.Trim(), conn))
                                cmd.ExecuteNonQuery();
                        }
                    }
                    conn.Close();
                }
                return conn;
            }
        }
    }
}
