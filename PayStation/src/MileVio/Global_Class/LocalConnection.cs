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
                // tblSwipeInfo holds the swipes of the data file, written anew at each use so that
                // edits and deletes show; DataFlag 0 (not synced yet). SwipeDate is the swipe's day,
                // as the report's date range picks whole days. tblPayment stays as it is.
                conn.Open();
                using (OleDbCommand cmd = new OleDbCommand("DELETE FROM tblSwipeInfo", conn))
                    cmd.ExecuteNonQuery();
                foreach (PayStationSwipeCls swipe in PayStationMainDbCls.dbobj.swipeobj)
                {
                    double amount;
                    double.TryParse(swipe.Amount, out amount);
                    using (OleDbCommand cmd = new OleDbCommand("INSERT INTO tblSwipeInfo (SwipeId, CardHolderName, CardType, BidderNumber, Amount, Notes, SwipeDate, Phone, Email, ExpressPay, Authorized, CardNumber, TableNumber, BidderName, DataFlag) VALUES (@SwipeId, @CardHolderName, @CardType, @BidderNumber, @Amount, @Notes, @SwipeDate, @Phone, @Email, @ExpressPay, @Authorized, @CardNumber, @TableNumber, @BidderName, 0)", conn))
                    {
                        foreach (object value in new object[] { swipe.SwipeId, swipe.CardHolderName, swipe.CardType, swipe.BidderNumber, amount, swipe.Notes, swipe.swipedate.Date, swipe.Phone, swipe.Email, swipe.ExpressPay, swipe.Authorized, swipe.CardNumber, swipe.TableNumber, swipe.BidderName })
                            cmd.Parameters.Add(new OleDbParameter { Value = value ?? DBNull.Value });
                        cmd.ExecuteNonQuery();
                    }
                }
                conn.Close();
                return conn;
            }
        }
    }
}
