/*
 * Maintains lookup data in an OLE DB database for reports. Two methods rebuild saved queries that
 * list distinct postal codes and Item4 values, each with ID 0. Other methods copy the sponsor and
 * classification values used by customers into their lookup tables, and rename or blank those
 * values across Customers. Each method opens its own Repository for the call. The query-building
 * methods first open a bare OleDbConnection only to read the Views schema, and close it before the
 * repository runs the drop and create statements.
 */
using System;
using System.Data.OleDb;
using System.Linq;
using System.Windows.Forms;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.DataAccess;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        #region zipCodes
        /// <summary>
        /// Rebuilds ZipCodes_SelectAll so that it returns Name and ID columns, with one row per
        /// non-empty postal code drawn from Customers and ZipAttendees. Exceptions that are not
        /// handled inside are rethrown to the caller.
        /// </summary>
        public void AttendeesZipSelectAllNew()
        {
            using (OleDbConnection cn = new OleDbConnection(this.ConnectionString))
            {
                try
                {
                    cn.Open();
                    // Only the third restriction, the view name, is set. The connection is closed
                    // straight after this read, so the repository below works without it.
                    var dtSchema = cn.GetSchema("Views", new[] { null, null, "ZipCodes_SelectAll" });
                    cn.Close();
                    using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            // The drop runs only when the schema call returned a table. If the
                            // drop fails, the catch below absorbs the error and the create still
                            // runs.
                            if (dtSchema != null)
                            {
                                repository.ExecuteQuery("drop proc ZipCodes_SelectAll	");
                            }
                        }
                        catch (Exception e)
                        {
                            // The branch body is empty, so every drop error, whatever its message,
                            // ends here and execution goes on to the create.
                            if (e.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                           // UNION removes rows that repeat across the two halves. The NOT IN
                           // subquery also leaves out attendee codes that customers already have.
                           // Example: Customers holds 12345 and ZipAttendees holds 12345 and
                           // 67890, so the query yields 12345 and 67890, each with ID 0.
                           repository.ExecuteQuery(" Create proc ZipCodes_SelectAll as SELECT DISTINCT[Zip] AS Name, 0 AS ID " +
                "FROM Customers " +
                "WHERE[Zip] IS NOT NULL AND LEN([Zip]) > 0" +
                " UNION " +
                "SELECT DISTINCT[Zip] AS Name, 0 AS ID " +
                "FROM ZipAttendees " +
                "WHERE ZipAttendees.Zip not in " +
                "(SELECT Zip FROM Customers where Customers.Zip <> null and Customers.Zip <> '') " +
                "and ZipAttendees.Zip Is Not Null AND Len(ZipAttendees.Zip) > 0; ");
                        }
                        catch (Exception e)
                        {
                            // A create can still fail with "already exists" when the schema lookup
                            // missed the query, so the existing one is dropped and the create is
                            // retried once; any other create error is rethrown.
                            if (e.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc ZipCodes_SelectAll");
                                // This second create has no handler of its own, so if it fails the
                                // error leaves through the outer catch.
                                repository.ExecuteQuery(" Create proc ZipCodes_SelectAll as SELECT DISTINCT[Zip] AS Name, 0 AS ID " +
                "FROM Customers " +
                "WHERE[Zip] IS NOT NULL AND LEN([Zip]) > 0" +
                " UNION " +
                "SELECT DISTINCT[Zip] AS Name, 0 AS ID " +
                "FROM ZipAttendees " +
                "WHERE ZipAttendees.Zip not in " +
                "(SELECT Zip FROM Customers where Customers.Zip <> null and Customers.Zip <> '') " +
                "and ZipAttendees.Zip Is Not Null AND Len(ZipAttendees.Zip) > 0; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // Closing here covers a failure that happens while the connection is still
                    // open, such as GetSchema throwing. The bare throw keeps the original stack
                    // trace.
                    cn.Close();
                    throw;
                }
            }
        }
        #endregion zipCodes
        #region AttendeesSponsors

        /// <summary>
        /// Adds to Sponsors each non-null, non-empty customer sponsor that Sponsors lacks. The
        /// method returns true unless an OleDbException occurs.
        /// </summary>
        public bool UpdateSponsorAT()
        {
            try
            {
                using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                {
                    repository.ExecuteQuery("INSERT INTO Sponsors (Sponsor) " +
                "SELECT Sponsor FROM Customers " +
                "WHERE Customers.Sponsor NOT IN" +
                "(SELECT Sponsor FROM Sponsors) and Customers.Sponsor Is Not Null and Customers.Sponsor <> '';");
                }
            }
            catch (OleDbException ex)
            {
                // Only OleDbException becomes a false result; any other exception type propagates
                // out of the method.
                string s = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Blanks the given sponsor on every customer that has it, writing an empty string rather
        /// than NULL. UpdateSponsorAT skips empty values, so a blanked sponsor is not copied back
        /// into Sponsors. A null or empty Name runs no statement and returns true.
        /// </summary>
        public bool DeleteNullSponsorAttendees(string Name)
        {
             try
            {
                using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                {
                    if (Name != null && Name != "")
                    {
                        // Doubling each single quote keeps the value inside the SQL literal; for
                        // example, O'Neil is sent as 'O''Neil'.
                        repository.ExecuteQuery("UPDATE Customers SET Sponsor = '' WHERE Sponsor = '" + Name.Replace("'", "''") + "'; ");
                    }
                   
                }
            }
            catch (OleDbException ex)
            {
                string s = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Renames a sponsor by giving every customer whose Sponsor equals oldName the value Name.
        /// A null Name is written as an empty string, which has the same effect as
        /// DeleteNullSponsorAttendees. A null or empty oldName runs no statement and returns true.
        /// </summary>
        public bool UpdateSponsorAttendees(string Name,string oldName)
        {
            try
            {
                using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                {
                    if (oldName != null && oldName !="")
                    {
                        // Both values have their quotes doubled. The ?? keeps Replace from being
                        // called on a null Name.
                        repository.ExecuteQuery("UPDATE Customers SET Sponsor = '" + (Name ?? "").Replace("'", "''") + "' " +
                            "WHERE Sponsor = '" + oldName.Replace("'", "''") + "';");
                    }
                   
                }
            }
            catch (OleDbException ex)
            {
                string s = ex.Message;
                return false;
            }
            return true;
        }
        #endregion AttendeesSponsors

        #region Attendees Classifications
       /// <summary>
       /// Mirrors UpdateSponsorAT for classifications. Each non-null, non-empty customer
       /// classification that is missing from Classifications is inserted, and an OleDbException
       /// gives false.
       /// </summary>
       public bool UpdateClassifAT()
        {
            try
            {
                using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                {
                    repository.ExecuteQuery("INSERT INTO Classifications (Classification) " +
                "SELECT Classification FROM Customers " +
                "WHERE Customers.Classification NOT IN" +
                "(SELECT Classification FROM Classifications) and Customers.Classification Is Not Null and Customers.Classification <> '';");
                }
            }
            catch (OleDbException ex)
            {
                string s = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Sets the given classification to an empty string on all matching customers. A null or
        /// empty Name changes nothing and still returns true.
        /// </summary>
        public bool DeleteNullClassifAttendees(string Name)
        {
            try
            {
                using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                {
                    if (Name != null && Name != "")
                    {
                        // The quote doubling works as in the sponsor methods, so a name containing
                        // an apostrophe still matches its stored value.
                        repository.ExecuteQuery("UPDATE Customers SET Classification = '' WHERE Classification = '" + Name.Replace("'", "''") + "'; ");
                    }
                    
                }
            }
            catch (OleDbException ex)
            {
                string s = ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// Replaces oldName with Name in the Classification column of every matching customer, and
        /// a null Name is written as an empty string. An OleDbException gives false, and a null or
        /// empty oldName is a no-op that returns true.
        /// </summary>
        public bool UpdateClassifAttendees(string Name, string oldName)
        {
            try
            {
                using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                {
                    if (oldName != null && oldName != "")
                    {
                        repository.ExecuteQuery("UPDATE Customers SET Classification = '" + (Name ?? "").Replace("'", "''") + "' " +
                            "WHERE Classification = '" + oldName.Replace("'", "''") + "';");
                    }
                    
                }
            }
            catch (OleDbException ex)
            {
                string s = ex.Message;
                return false;
            }
            return true;
        }
        #endregion Attendees classification

        #region Items4
        /// <summary>
        /// Rebuilds Item4_SelectAll so that it lists each distinct non-empty Item4 value from Items
        /// as Name, with ID 0. It follows the same steps as the postal code method: schema read,
        /// optional drop, create, and one retry when the query already exists.
        /// </summary>
        public void Items4SelectAll()
        {
            using (OleDbConnection cn = new OleDbConnection(this.ConnectionString))
            {
                try
                {
                    cn.Open();
                    // The schema connection is closed before the repository runs the drop and
                    // create statements, as in the postal code method.
                    var dtSchema = cn.GetSchema("Views", new[] { null, null, "Item4_SelectAll" });
                    cn.Close();
                    using (LantaLor.DataAccessLayer.OleDb.Repository repository = new DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            if (dtSchema != null) 
                            {
                                repository.ExecuteQuery("drop proc Item4_SelectAll");
                            }
                        }
                        catch (Exception e)
                        {
                            // As with the postal codes, a drop error of any text is absorbed here
                            // and the create is still attempted.
                            if (e.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // DISTINCT collapses repeated Item4 values; for example, three items
                            // with "Red" and one with "" give a single row, Red with ID 0.
                            repository.ExecuteQuery(" Create proc Item4_SelectAll as SELECT DISTINCT [Item4] AS Name, 0 AS ID " +
                "FROM Items " +
                "WHERE[Item4] IS NOT NULL AND LEN([Item4]) > 0; ");
                        }
                        catch (Exception e)
                        {
                            // Same single drop-and-retry as for postal codes when the query
                            // already exists; other create errors are rethrown.
                            if (e.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Item4_SelectAll");
                                // The retried create has no handler of its own, so a failure here
                                // reaches the outer catch and is rethrown.
                                repository.ExecuteQuery(" Create proc Item4_SelectAll as SELECT DISTINCT [Item4] AS Name, 0 AS ID " +
                "FROM Items " +
                "WHERE[Item4] IS NOT NULL AND LEN([Item4]) > 0; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // This closes the connection if the failure came while it was open, then
                    // rethrows the original exception unchanged.
                    cn.Close();
                    throw;
                }
            }
        }
        #endregion
    }
}
