using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using PayStation.Global_Class;

namespace MileVio.Global_Class
{
    /// <summary>
    /// Sync of the swipes with the LantaLor auction database of the setup: the Access file
    /// (acpPath) or, when changeconn is "Sql", the SQL Server database. Bidders are matched on
    /// Customers.PaddleNumber; strMatches and strunMatch get the bidder numbers found and not
    /// found, comma-separated.
    /// </summary>
    public partial class PayStationCls
    {
        /// <summary>
        /// ExpressPay sync: matches the bidder numbers and marks the matched bidders ExpressPay in
        /// LantaLor (Customers.IfExpress).
        /// </summary>
        public static void SyncProcess1()
        {
            try
            {
                DirectSyncProcess1();
                if (strMatches == "")
                    return;
                using (IDbConnection conn = LantaLorConnection())
                {
                    conn.Open();
                    foreach (string strBidder in strMatches.Split(','))
                    {
                        ExecuteSync(conn, "UPDATE Customers SET IfExpress = @IfExpress WHERE PaddleNumber = @PaddleNumber", true, Convert.ToInt64(strBidder));
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("PayStationCls - SyncProcess1() - " + ex.Message);
            }
        }

        /// <summary>
        /// Invoice totals sync: matches the bidder numbers, then the amount owing in LantaLor
        /// (charges of SumCharges less the payments) overwrites the amount of each matched swipe
        /// that is not approved yet (nothing owing becomes "ExpressPay", as 0 does in the swipe screen), and the store
        /// is saved.
        /// </summary>
        public static void SyncProcess2()
        {
            try
            {
                DirectSyncProcess2();
                if (strMatches == "")
                    return;
                using (IDbConnection conn = LantaLorConnection())
                {
                    conn.Open();
                    foreach (string strBidder in strMatches.Split(','))
                    {
                        long lngBidder = Convert.ToInt64(strBidder);
                        decimal decCharges = Convert.ToDecimal(ScalarSync(conn, "SELECT SUM(SumOfPrice) FROM SumCharges WHERE PaddleNumber = @PaddleNumber", lngBidder));
                        decimal decPaid = Convert.ToDecimal(ScalarSync(conn, "SELECT SUM(Payments.Amount) FROM Payments INNER JOIN Customers ON Payments.CustomerID = Customers.CustomerID WHERE Customers.PaddleNumber = @PaddleNumber", lngBidder));
                        decimal decOwing = decCharges - decPaid;
                        foreach (PayStationSwipeCls swipe in PayStationMainDbCls.dbobj.swipeobj.Where(s => s.BidderNumber == lngBidder && s.Authorized != "Approved"))
                        {
                            swipe.Amount = decOwing <= 0 ? "ExpressPay" : decOwing.ToString("N2");
                        }
                    }
                }
                EncryptAndSerialize(psdbPath, PayStationMainDbCls.dbobj, "AZPaySta");
                ShadowDatabackup();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("PayStationCls - SyncProcess2() - " + ex.Message);
            }
        }

        /// <summary>
        /// Payments sync, after DirectSyncProcess2: each approved swipe of a matched bidder becomes
        /// a "Credit Card" payment of the bidder in LantaLor. ispaymentdone then keeps the same
        /// payments from being added twice while the review screen stays open.
        /// </summary>
        public static void SyncProcess3()
        {
            try
            {
                if (strMatches == "")
                    return;
                using (IDbConnection conn = LantaLorConnection())
                {
                    conn.Open();
                    foreach (string strBidder in strMatches.Split(','))
                    {
                        long lngBidder = Convert.ToInt64(strBidder);
                        object objCustomerId = ScalarSync(conn, "SELECT CustomerID FROM Customers WHERE PaddleNumber = @PaddleNumber", lngBidder);
                        foreach (PayStationSwipeCls swipe in PayStationMainDbCls.dbobj.swipeobj.Where(s => s.BidderNumber == lngBidder && s.Authorized == "Approved"))
                        {
                            decimal decAmount;
                            if (decimal.TryParse(Convert.ToString(swipe.Amount), NumberStyles.Currency, CultureInfo.CurrentCulture, out decAmount))
                            {
                                ExecuteSync(conn, "INSERT INTO Payments (CustomerID, Method, Amount) VALUES (@CustomerID, @Method, @Amount)", objCustomerId, "Credit Card", decAmount);
                            }
                        }
                    }
                }
                ispaymentdone = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("PayStationCls - SyncProcess3() - " + ex.Message);
            }
        }

        /// <summary>
        /// Matching step of the ExpressPay sync.
        /// </summary>
        public static void DirectSyncProcess1()
        {
            MatchBidders("DirectSyncProcess1");
        }

        /// <summary>
        /// Matching step of the payments and invoice totals syncs.
        /// </summary>
        public static void DirectSyncProcess2()
        {
            MatchBidders("DirectSyncProcess2");
        }

        /// <summary>
        /// Adds a bidder that LantaLor lacks as an ExpressPay bidder: the name (bidder name, else
        /// the card holder's, last word as last name), bidder number, table, phone, e-mail and the
        /// masked card; an amount other than 0 is added as an other bid of the bidder.
        /// </summary>
        public static void SynReviewToBidStn(string amount, long bidderNumber, string cardHolderName, string email, string phone, string tableNumber, string bidderName, string cardNumber)
        {
            try
            {
                string strName = Convert.ToString(bidderName).Trim() != "" ? bidderName.Trim() : Convert.ToString(cardHolderName).Trim();
                int intLast = strName.LastIndexOf(' ');
                string strCard = Convert.ToString(cardNumber);
                using (IDbConnection conn = LantaLorConnection())
                {
                    conn.Open();
                    ExecuteSync(conn, "INSERT INTO Customers (FirstName, LastName, PaddleNumber, TableNumber, IfExpress, Phone, Email, Payment) VALUES (@FirstName, @LastName, @PaddleNumber, @TableNumber, @IfExpress, @Phone, @Email, @Payment)",
                        intLast > 0 ? strName.Substring(0, intLast) : "", strName.Substring(intLast + 1), bidderNumber, tableNumber, true, phone, email,
                        "XXXX XXXX XXXX " + (strCard.Length >= 4 ? strCard.Substring(strCard.Length - 4) : ""));
                    decimal decAmount;
                    if (decimal.TryParse(amount, NumberStyles.Currency, CultureInfo.CurrentCulture, out decAmount) && decAmount != 0)
                    {
                        ExecuteSync(conn, "INSERT INTO NonCatalog (PaddleNumber, Amount, ItemName) VALUES (@PaddleNumber, @Amount, @ItemName)", bidderNumber, decAmount, "PayStation");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
                SysLog.LogWriter("PayStationCls - SynReviewToBidStn() - " + ex.Message);
            }
        }

        /// <summary>
        /// Puts the bidder numbers of the swipes (each once, in swipe order) into strMatches when
        /// LantaLor has a bidder with that paddle number, else into strunMatch. When the database
        /// cannot be read it says so and sets strpopwindow to "Yes", so that the caller gives the
        /// screen back.
        /// </summary>
        private static void MatchBidders(string strCaller)
        {
            strpopwindow = "";
            strMatches = "";
            strunMatch = "";
            try
            {
                HashSet<long> paddles = new HashSet<long>();
                using (IDbConnection conn = LantaLorConnection())
                {
                    conn.Open();
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandText = "SELECT PaddleNumber FROM Customers";
                        using (IDataReader dr = cmd.ExecuteReader())
                        {
                            while (dr.Read())
                            {
                                if (!dr.IsDBNull(0))
                                    paddles.Add(Convert.ToInt64(dr.GetValue(0)));
                            }
                        }
                    }
                }
                List<long> bidders = PayStationMainDbCls.dbobj.swipeobj.Select(s => s.BidderNumber).Distinct().ToList();
                strMatches = string.Join(",", bidders.Where(b => paddles.Contains(b)));
                strunMatch = string.Join(",", bidders.Where(b => !paddles.Contains(b)));
            }
            catch (Exception ex)
            {
                strpopwindow = "Yes";
                if (Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].changeconn) == "Sql")
                    MessageBox.Show("Database Connection failed.Please check the server name,database name,username,password and try again.", "PayStation", MessageBoxButtons.OK, MessageBoxIcon.Information);
                else
                    MessageBox.Show("Please select a valid database file or the database may be crashed.Please select a different database file.");
                SysLog.LogWriter("PayStationCls - " + strCaller + "() - " + ex.Message);
            }
        }

        /// <summary>
        /// The LantaLor database of the setup: SQL Server when changeconn is "Sql" (built as the
        /// setup's connection test builds it), else the Access file.
        /// </summary>
        private static IDbConnection LantaLorConnection()
        {
            PayStationSetUpConfigCls setup = PayStationMainDbCls.dbobj.setobj[0];
            if (Convert.ToString(setup.changeconn) == "Sql")
            {
                SqlConnectionStringBuilder ConnBuilder = new SqlConnectionStringBuilder();
                ConnBuilder.DataSource = setup.dbserver;
                ConnBuilder.UserID = setup.cusername;
                ConnBuilder.Password = setup.cpassword;
                ConnBuilder.InitialCatalog = setup.dbdatabase;
                ConnBuilder.Pooling = false;
                return new SqlConnection(ConnBuilder.ConnectionString);
            }
            return new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Convert.ToString(setup.acpPath));
        }

        /// <summary>
        /// A command with the values bound, in order, to the @names of the SQL (Jet binds by
        /// position, SQL Server by name).
        /// </summary>
        private static IDbCommand SyncCommand(IDbConnection conn, string sql, object[] values)
        {
            IDbCommand cmd = conn.CreateCommand();
            cmd.CommandText = sql;
            MatchCollection names = Regex.Matches(sql, @"@\w+");
            for (int i = 0; i < values.Length; i++)
            {
                IDbDataParameter param = cmd.CreateParameter();
                param.ParameterName = names[i].Value;
                param.Value = values[i] ?? DBNull.Value;
                cmd.Parameters.Add(param);
            }
            return cmd;
        }

        private static void ExecuteSync(IDbConnection conn, string sql, params object[] values)
        {
            using (IDbCommand cmd = SyncCommand(conn, sql, values))
            {
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first value of the query, 0 when it gives none (a SUM over no rows).
        /// </summary>
        private static object ScalarSync(IDbConnection conn, string sql, params object[] values)
        {
            using (IDbCommand cmd = SyncCommand(conn, sql, values))
            {
                object value = cmd.ExecuteScalar();
                return value == null || value == DBNull.Value ? 0 : value;
            }
        }
    }
}
