/*
 * Keeps lookup lists of companies, cities, states and zip codes alongside the Items and Customers
 * tables, and rewrites those two tables when a list entry is renamed or removed; it also reads a
 * customer's paddle number. Each category follows the same path: an Add method creates a side
 * table with an autoincrement ID and one text column, and an Update method copies in values from
 * the main table that the side table lacks. For most categories a select method then drops and
 * recreates a saved query that unions the main-table values with side-table-only values. The
 * Id/Name methods look up the old text by side-table ID and then rewrite or blank every main-table
 * row holding that text. Every call builds its own Repository from ConnectionString, so no
 * connection or cached data is shared between calls, and a side table has to exist before its
 * Update method can insert into it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using System.Globalization;
namespace LantaLor.ReportAccessLayer
{
	/// <summary>
	/// This class will be used for all data access related code
	/// to do with reporting
	/// </summary>
	public partial class ReportsRepository : IDisposable
	{
		#region Public Methods

        /// <summary>
        /// This method will retrieve the paddle number of the selected bidder
        /// </summary>
        public Int32 GetBidderID(Int32 BidID)
        {
            // Reads one scalar through a short-lived Repository. Only OleDbException is turned
            // into the 0 result, so any other exception type reaches the caller.
            try
            {               
					using (Repository repo = new Repository(ConnectionString))
					{
                        // BidID is an Int32, so it is concatenated straight into the command text.
                        // For BidID 42 the command is SELECT PaddleNumber FROM Customers WHERE
                        // CustomerID=42;.
                        object rdr= repo.ExecuteQueryReturnScalar("SELECT PaddleNumber FROM Customers WHERE CustomerID=" + BidID +";");
                        // A DBNull paddle number is reported as 0, the same value returned on a
                        // database error, so 0 stands for both a missing paddle number and a
                        // failed query.
                        return rdr == DBNull.Value ? 0 : Convert.ToInt32(rdr, CultureInfo.CurrentCulture);
					}
			}
            catch (OleDbException ex)
            {   
                string e = ex.Message;
				return 0;//Failure, ERROR
            }
        }


        /// <summary>
        /// Copies into CompanyList every non-null, non-empty Items.Company value that CompanyList
        /// does not yet hold. It returns false instead of throwing when the database reports an
        /// OleDbException.
        /// </summary>
        public bool UpdateCompany()
        {
            try 
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    // The NOT IN subquery keeps repeated calls from re-adding names that are
                    // already present, and the null and empty-string filters keep blank entries
                    // out of the list. CompanyList must already exist; otherwise the insert fails
                    // and the method returns false.
                    repo.ExecuteQuery("INSERT INTO CompanyList (Company) SELECT Company FROM Items WHERE Items.Company NOT IN(SELECT Company FROM CompanyList) and Items.Company Is Not Null and Items.Company <> '';");
                }
                return true;
            }
            catch (OleDbException ex)
            {
                string e = ex.Message;
                return false;
            }
        }

		/// <summary>
		/// This method will (re)create the stored procedure listing the item companies
		/// </summary>
		public void ItemsandListCompanySelect()
		{
			// Runs in three steps: look up the saved query by name through the schema API, drop
			// it, then create it again. Errors not handled in the inner catches are rethrown to
			// the caller after the schema connection is closed.
			string query;

			// This connection is used only for the schema lookup; every drop and create goes
			// through the Repository below.
			using (OleDbConnection conn = new OleDbConnection(ConnectionString))
			{
				try
				{
					// this is the stored procedure if it exists
					query = "ItemCompany_SelectAll";

					// open the connection
					conn.Open();

					// check if the stored procedure exists
					DataTable SP = conn.GetSchema("Views", new string[] { null, null, query });

					// The schema connection is closed before the Repository is created, so it is
					// not held open while the drop and create run.
					conn.Close();

					// Repository is the class that access the database method
					using (Repository targetRepo = new Repository(ConnectionString))
					{
						// drop the stored procedure if it exists so it can be recreated
						try
						{
							// This test passes whenever GetSchema hands back a table, even one
							// with no rows. When the saved query is absent, the drop fails, and
							// the catch below ends that failure without rethrowing, because its
							// if-branch is empty and it catches every exception type.
							if (SP != null)
							{
                                targetRepo.ExecuteQuery("drop proc ItemCompany_SelectAll");
							}
						}
						catch (Exception ex)
						{
							// table does not exist, so we can't delete it !
							if (ex.Message.ToLower().Contains("cannot find table or constraint"))
							{
							}
						}

						// Create runs whether or not the drop succeeded. A leftover query makes it
						// fail with an 'already exists' message, which is handled in the catch.
						try
						{
                            // The saved query lists each Items company with its address and
                            // contact columns, then adds CompanyList names that are absent from
                            // Items, with every other column set to ''. ID is the constant 0 in
                            // both halves. UNION removes duplicate rows, so a company that appears
                            // on several items with identical details is listed once, while the
                            // same name with two different addresses appears twice.
                            targetRepo.ExecuteQuery(" Create proc ItemCompany_SelectAll as SELECT DISTINCT 0 AS ID, Company AS Name, Address1, Address2, City, State, Zip, Phone, Email, WebAddress FROM ITEMS WHERE Company Is Not Null AND Len(Company) > 0 UNION SELECT DISTINCT 0 AS ID, Company AS Name, '' as Address1, '' as Address2, '' as City, '' as State, '' as Zip, '' as Phone, '' as Email, '' as WebAddress FROM CompanyList WHERE CompanyList.Company not in (SELECT Company FROM Items where Items.Company Is Not Null and Items.Company <> '') and CompanyList.Company Is Not Null AND Len(CompanyList.Company) > 0; ");
						}
						catch (Exception ex)
						{
							// This runs only when the create fails because the query is still
							// there, for example after the earlier drop was swallowed. Any other
							// failure is rethrown.
							if (ex.Message.ToLower().Contains("already exists"))
							{
                                // The drop and re-create here have no catch of their own, so a
                                // failure of either goes to the outer catch and on to the caller.
                                targetRepo.ExecuteQuery("drop proc ItemCompany_SelectAll");
                                targetRepo.ExecuteQuery(" Create proc ItemCompany_SelectAll as SELECT DISTINCT 0 AS ID, Company AS Name, Address1, Address2, City, State, Zip, Phone, Email, WebAddress FROM ITEMS WHERE Company Is Not Null AND Len(Company) > 0 UNION SELECT DISTINCT 0 AS ID, Company AS Name, '' as Address1, '' as Address2, '' as City, '' as State, '' as Zip, '' as Phone, '' as Email, '' as WebAddress FROM CompanyList WHERE CompanyList.Company not in (SELECT Company FROM Items where Items.Company Is Not Null and Items.Company <> '') and CompanyList.Company Is Not Null AND Len(CompanyList.Company) > 0; ");
							}
							else throw;
						}
					}
				}
				catch (Exception)
				{
					// Closing here covers a throw that happens after conn.Open and before the
					// earlier Close. The using block would also dispose the connection, and the
					// exception is rethrown unchanged.
					conn.Close();
					throw;
				}
			}
		}

        /// <summary>
        /// Blanks the company on every item whose Company text equals the CompanyList entry with
        /// this ID; the CompanyList row itself is not touched here. Returns false only on
        /// OleDbException.
        /// </summary>
        public bool DeleteNullCompanyItems(Int32 Id)
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    // An Id of 0 skips all work and still returns true. 0 is also the ID value
                    // that the saved company query gives every row.
                    if (Id != 0)
                    {
                       object queryResult = repo.ExecuteQueryReturnScalar("select Company from CompanyList where ID = " + Id + ";");
                       // A DBNull name becomes an empty string. The update then matches only items
                       // whose Company is already empty, so nothing visible changes.
                       string CompanyName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                       // The stored name is matched exactly, without trimming. For example, ID 7
                       // holding O'Neil produces WHERE Company = 'O''Neil', because EscapeSqlText
                       // doubles the quote.
                       repo.ExecuteQuery("UPDATE Items SET Company = '' WHERE Company = '" + EscapeSqlText(CompanyName) + "'; ");
                    }
                }
                // True means no OleDbException occurred, not that any item row was changed.
                return true;
            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }


        }

        /// <summary>
        /// Renames a company on items. It reads the old name stored under Id in CompanyList and
        /// writes Name into every Items row whose Company equals it. CompanyList is not updated
        /// here, and Id 0 returns true without touching anything.
        /// </summary>
        public bool UpdateCompanyItems(Int32 Id, string Name)
        {
            try
            {

                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                       object queryResult = repo.ExecuteQueryReturnScalar("select Company from CompanyList where ID = " + Id + ";");
                       string CompanyName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        // The old name is trimmed before matching, so a list entry stored as 'Acme
                        // ' updates items holding 'Acme'. A null Name makes EscapeSqlText return
                        // null, which string concatenation treats as empty, so those items end up
                        // with Company = ''.
                        repo.ExecuteQuery("UPDATE Items SET Company = '" + EscapeSqlText(Name) + "' WHERE Company = '" + EscapeSqlText(CompanyName.Trim()) + "';");
                    }

                }
                return true;

            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }

        }

        /// <summary>
        /// Creates CityItems. A second call fails inside the database, and that failure ends in the
        /// catch here.
        /// </summary>
        public void AddCityItems()
        {
            try
            {
                // Repository is the class that access the database method
                using (Repository targetRepo = new Repository(ConnectionString))
                {
                    // ID is an autoincrement primary key and City holds up to 254 characters. The
                    // city Update methods, Cities_SelectAll and the ItemsCity_ queries read or
                    // write this table.
                    targetRepo.ExecuteQuery("CREATE TABLE CityItems (ID AUTOINCREMENT PRIMARY KEY, City Text(254))");
                }
            }
            catch (Exception ex)
            {
                // The if has an empty body, so every exception, not only 'already exists', is
                // swallowed and the method returns normally.
                if (ex.Message.ToLower().Contains("already"))
                {
                }
            }
        }

        /// <summary>
        /// Recreates ItemsCity_SelectIdentity using the same lookup, drop and create steps as
        /// ItemsandListCompanySelect.
        /// </summary>
        public void ItemsCitySelectIdentity()
        {
            string query;

            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // this is the stored procedure if it exists
                    query = "ItemsCity_SelectIdentity";

                    // open the connection
                    conn.Open();

                    // check if the stored procedure exists
                    DataTable SP = conn.GetSchema("Views", new string[] { null, null, query });

                    conn.Close();

                    // Repository is the class that access the database method
                    using (Repository targetRepo = new Repository(ConnectionString))
                    {
                        // drop the stored procedure if it exists so it can be recreated
                        try
                        {
                            if (SP != null)
                            {
                                targetRepo.ExecuteQuery("drop proc ItemsCity_SelectIdentity	");
                            }
                        }
                        catch (Exception ex)
                        {
                            // table does not exist, so we can't delete it !
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }


                        try
                        {
                            // @@IDENTITY gives the last autoincrement value generated on the
                            // connection that runs the query. Selecting it FROM CityItems yields
                            // one row per CityItems row, each with that same value, and no rows
                            // while CityItems is empty.
                            targetRepo.ExecuteQuery(" Create proc ItemsCity_SelectIdentity as SELECT @@IDENTITY AS NewId FROM CityItems; ");

                        }
                        catch (Exception ex)
                        {
                            // As in the company version, only an 'already exists' failure leads to
                            // drop and re-create. Anything else is rethrown and passes through the
                            // outer catch.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                targetRepo.ExecuteQuery("drop proc ItemsCity_SelectIdentity");
                                targetRepo.ExecuteQuery(
                                " Create proc ItemsCity_SelectIdentity as SELECT @@IDENTITY AS NewId FROM CityItems; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // Closes the schema connection before the exception leaves the method.
                    conn.Close();
                    throw;
                }
            }

        }

        /// <summary>
        /// Recreates ItemsCity_Update, a saved query that writes a new City value into the
        /// CityItems row with a given ID.
        /// </summary>
        public void ItemsCityUpdate()
        {
            string query;

            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // this is the stored procedure if it exists
                    query = "ItemsCity_Update";

                    // open the connection
                    conn.Open();

                    // check if the stored procedure exists
                    DataTable SP = conn.GetSchema("Views", new string[] { null, null, query });

                    conn.Close();

                    // Repository is the class that access the database method
                    using (Repository targetRepo = new Repository(ConnectionString))
                    {
                        // drop the stored procedure if it exists so it can be recreated
                        try
                        {
                            if (SP != null)
                            {
                                targetRepo.ExecuteQuery("drop proc ItemsCity_Update	");
                            }
                        }
                        catch (Exception ex)
                        {
                            // table does not exist, so we can't delete it !
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }


                        try
                        {
                            // The saved query sets City to [@City] on the row whose ID equals
                            // [@Id]. [@City] is declared as Text(20) in the PARAMETERS clause.
                            targetRepo.ExecuteQuery(" Create proc ItemsCity_Update as PARAMETERS [@City] Text ( 20 ) = NULL; UPDATE CityItems SET City = [@City] WHERE ID = [@Id]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                targetRepo.ExecuteQuery("drop proc ItemsCity_Update");
                                targetRepo.ExecuteQuery(" Create proc ItemsCity_Update as PARAMETERS [@City] Text ( 20 ) = NULL; UPDATE CityItems SET City = [@City] WHERE ID = [@Id]; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    conn.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Recreates Cities_SelectAll using the same lookup, drop and create steps as the other
        /// saved-query methods.
        /// </summary>
        public void ItemsCitySelectAllNew()
        {
            string query;

            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // this is the stored procedure if it exists
                    query = "Cities_SelectAll";

                    // open the connection
                    conn.Open();

                    // check if the stored procedure exists
                    DataTable SP = conn.GetSchema("Views", new string[] { null, null, query });

                    conn.Close();

                    // Repository is the class that access the database method
                    using (Repository targetRepo = new Repository(ConnectionString))
                    {
                        // drop the stored procedure if it exists so it can be recreated
                        try
                        {
                            if (SP != null)
                            {
                                targetRepo.ExecuteQuery("drop proc Cities_SelectAll	");
                            }
                        }
                        catch (Exception ex)
                        {
                            // table does not exist, so we can't delete it !
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                           // The first half lists each non-empty City found in Items. The second
                           // half adds CityItems cities that are non-null, non-empty and not
                           // excluded by the subquery. Both halves give ID 0, and UNION collapses
                           // duplicates, so a city such as Denver that is present in both tables
                           // appears once.
                           targetRepo.ExecuteQuery(" Create proc Cities_SelectAll as SELECT DISTINCT [City] AS Name, 0 AS ID FROM Items WHERE [City] IS NOT NULL AND LEN([City])>0 UNION SELECT DISTINCT City AS Name,0 AS ID FROM CityItems WHERE CityItems.City not in (SELECT City FROM Items where Items.City <> null and Items.City <> '') and CityItems.City Is Not Null AND Len(CityItems.City) > 0; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                targetRepo.ExecuteQuery("drop proc Cities_SelectAll");
                                targetRepo.ExecuteQuery(" Create proc Cities_SelectAll as SELECT DISTINCT [City] AS Name, 0 AS ID FROM Items WHERE [City] IS NOT NULL AND LEN([City])>0 UNION SELECT DISTINCT City AS Name,0 AS ID FROM CityItems WHERE CityItems.City not in (SELECT City FROM Items where Items.City <> null and Items.City <> '') and CityItems.City Is Not Null AND Len(CityItems.City) > 0; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    conn.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies into CityItems each non-empty Items.City value that is not already in it.
        /// AddCityItems has to have run first; otherwise the insert fails and false is returned.
        /// </summary>
        public bool UpdateCity()
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    repo.ExecuteQuery("INSERT INTO CityItems (City) SELECT City FROM Items WHERE Items.City NOT IN(SELECT City FROM CityItems) and Items.City Is Not Null and Items.City <> '';");
                }
                return true;
            }
            catch (OleDbException ex)
            {
                string e = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Blanks City on every item whose City equals the CityItems entry with this ID, matching
        /// the stored text exactly. An Id of 0 or an entry with no stored name leaves the data as
        /// it was.
        /// </summary>
        public bool DeleteNullCityItems(Int32 Id)
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select City from CityItems where ID = " + Id + ";");
                        string CityName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        // For ID 3 holding St. Paul, the command is UPDATE Items SET City = ''
                        // WHERE City = 'St. Paul';.
                        repo.ExecuteQuery("UPDATE Items SET City = '' WHERE City = '" + EscapeSqlText(CityName) + "'; ");
                    }
                }
                return true;
            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }


        }

        /// <summary>
        /// Renames a city across Items using the old text stored under Id in CityItems. The
        /// CityItems row keeps its old text in this method.
        /// </summary>
        public bool UpdateCityItems(Int32 Id, string Name)
        {
            try
            {

                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select City from CityItems where ID = " + Id + ";");
                        string CityName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        // Only the stored name is trimmed. Name is written as passed, with its
                        // quotes doubled, so any leading or trailing spaces in Name are kept.
                        repo.ExecuteQuery("UPDATE Items SET City = '" + EscapeSqlText(Name) + "' WHERE City = '" + EscapeSqlText(CityName.Trim()) + "';");
                    }

                }
                return true;

            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }

        }

        /// <summary>
        /// Creates StateItems with an autoincrement ID and a 254-character State column. As in the
        /// other Add methods, any failure, including an existing table, is swallowed.
        /// </summary>
        public void AddStateItems()
        {
            try
            {
                // Repository is the class that access the database method
                using (Repository targetRepo = new Repository(ConnectionString))
                {
                    targetRepo.ExecuteQuery("CREATE TABLE StateItems (ID AUTOINCREMENT PRIMARY KEY, State Text(254))");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already"))
                {
                }
            }
        }

        /// <summary>
        /// Recreates States_SelectAll, the state counterpart of Cities_SelectAll: Items states
        /// first, then StateItems entries, each with ID 0.
        /// </summary>
        public void StatesSelectAll()
        {
            string query;

            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // this is the stored procedure if it exists
                    query = "States_SelectAll";

                    // open the connection
                    conn.Open();

                    // check if the stored procedure exists
                    DataTable SP = conn.GetSchema("Views", new string[] { null, null, query });

                    conn.Close();

                    // Repository is the class that access the database method
                    using (Repository targetRepo = new Repository(ConnectionString))
                    {
                        // drop the stored procedure if it exists so it can be recreated
                        try
                        {
                            if (SP != null)
                            {
                                targetRepo.ExecuteQuery("drop proc States_SelectAll	");
                            }
                        }
                        catch (Exception ex)
                        {
                            // table does not exist, so we can't delete it !
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // UNION removes duplicate rows, so a state held in both Items and
                            // StateItems is listed once. Empty strings and nulls are filtered out
                            // in both halves.
                            targetRepo.ExecuteQuery(" Create proc States_SelectAll as SELECT DISTINCT [State] AS Name, 0 AS ID FROM Items WHERE [State] IS NOT NULL AND LEN([State])>0 UNION SELECT DISTINCT  State AS Name, 0 AS ID FROM StateItems WHERE StateItems.State not in (SELECT State FROM Items where Items.State <> null and Items.State <> '') and StateItems.State Is Not Null AND Len(StateItems.State) > 0; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                targetRepo.ExecuteQuery("drop proc States_SelectAll");
                                targetRepo.ExecuteQuery(" Create proc States_SelectAll as SELECT DISTINCT [State] AS Name, 0 AS ID FROM Items WHERE [State] IS NOT NULL AND LEN([State])>0 UNION SELECT DISTINCT  State AS Name, 0 AS ID FROM StateItems WHERE StateItems.State not in (SELECT State FROM Items where Items.State <> null and Items.State <> '') and StateItems.State Is Not Null AND Len(StateItems.State) > 0; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    conn.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Copies new non-empty Items.State values into StateItems. Returns false on
        /// OleDbException, for example when AddStateItems has not created the table.
        /// </summary>
        public bool UpdateState()
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    repo.ExecuteQuery("INSERT INTO StateItems (State) SELECT State FROM Items WHERE Items.State NOT IN(SELECT State FROM StateItems) and Items.State Is Not Null and Items.State <> '';");
                }
                return true;
            }
            catch (OleDbException ex)
            {
                string e = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Blanks State on items whose State equals the StateItems entry with this ID; the
        /// StateItems row is left in place.
        /// </summary>
        public bool DeleteNullStateItems(Int32 Id)
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select State from StateItems where ID = " + Id + ";");
                        string StateName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Items SET State = '' WHERE State = '" + EscapeSqlText(StateName) + "'; ");
                    }
                }
                return true;
            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }


        }

        /// <summary>
        /// Renames a state on items. The stored StateItems text, trimmed, selects the rows, and
        /// Name, with its quotes doubled, becomes their new State.
        /// </summary>
        public bool UpdateStateItems(Int32 Id, string Name)
        {
            try
            {

                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select State from StateItems where ID = " + Id + ";");
                        string StateName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Items SET State = '" + EscapeSqlText(Name) + "' WHERE State = '" + EscapeSqlText(StateName.Trim()) + "';");
                    }

                }
                return true;

            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }

        }

        /// <summary>
        /// Creates CompanyAttendees, the company list for the Customers table rather than Items.
        /// Failures are swallowed the same way as in AddCityItems.
        /// </summary>
        public void AddCompanyAttendees()
        {
            try
            {
                // Repository is the class that access the database method
                using (Repository targetRepo = new Repository(ConnectionString))
                {
                    targetRepo.ExecuteQuery("CREATE TABLE CompanyAttendees (ID AUTOINCREMENT PRIMARY KEY, Company Text(254))");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already"))
                {
                }
            }
        }

        /// <summary>
        /// Copies non-empty Customers.Company values that CompanyAttendees lacks into it; this is
        /// the Customers counterpart of UpdateCompany.
        /// </summary>
        public bool UpdateCompanyAT()
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    repo.ExecuteQuery("INSERT INTO CompanyAttendees (Company) SELECT Company FROM Customers WHERE Customers.Company NOT IN(SELECT Company FROM CompanyAttendees) and Customers.Company Is Not Null and Customers.Company <> '';");
                }
                return true;
            }
            catch (OleDbException ex)
            {
                string e = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Works on Customers instead of Items. The CompanyAttendees entry with this ID supplies
        /// the name, and every customer whose Company exactly equals that name gets an empty
        /// Company.
        /// </summary>
        public bool DeleteNullCompanyAttendees(Int32 Id)
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select Company from CompanyAttendees where ID = " + Id + ";");
                        string CompanyName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Customers SET Company = '' WHERE Company = '" + EscapeSqlText(CompanyName) + "'; ");
                    }
                }
                return true;
            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }


        }

        /// <summary>
        /// Renames a company on customers. The old name comes from CompanyAttendees under Id, and
        /// Id 0 returns true without running any query.
        /// </summary>
        public bool UpdateCompanyAttendees(Int32 Id, string Name)
        {
            try
            {

                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select Company from CompanyAttendees where ID = " + Id + ";");
                        string CompanyName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        // For example, Id 5 storing 'Acme' with Name 'Acme Ltd' sets Company =
                        // 'Acme Ltd' on every customer whose Company is 'Acme'.
                        repo.ExecuteQuery("UPDATE Customers SET Company = '" + EscapeSqlText(Name) + "' WHERE Company = '" + EscapeSqlText(CompanyName.Trim()) + "';");
                    }

                }
                return true;

            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }

        }

        /// <summary>
        /// Creates CityAttendees, the customer-side city list that UpdateCityAT and
        /// CustomerCities_SelectAll read.
        /// </summary>
        public void AddCityAttendees()
        {
            try
            {
                // Repository is the class that access the database method
                using (Repository targetRepo = new Repository(ConnectionString))
                {
                    targetRepo.ExecuteQuery("CREATE TABLE CityAttendees (ID AUTOINCREMENT PRIMARY KEY, City Text(254))");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already"))
                {
                }
            }
        }

        /// <summary>
        /// Adds Customers.City values that are not yet in CityAttendees, skipping nulls and empty
        /// strings.
        /// </summary>
        public bool UpdateCityAT()
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    repo.ExecuteQuery("INSERT INTO CityAttendees (City) SELECT City FROM Customers WHERE Customers.City NOT IN(SELECT City FROM CityAttendees) and Customers.City Is Not Null and Customers.City <> '';");
                }
                return true;
            }
            catch (OleDbException ex)
            {
                string e = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Blanks City on customers whose City exactly equals the CityAttendees entry with this ID.
        /// </summary>
        public bool DeleteNullCityAttendees(Int32 Id)
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select City from CityAttendees where ID = " + Id + ";");
                        string CityName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Customers SET City = '' WHERE City = '" + EscapeSqlText(CityName) + "'; ");
                    }
                }
                return true;
            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }


        }

        /// <summary>
        /// Renames a city on customers, using the trimmed CityAttendees text under Id as the match
        /// value.
        /// </summary>
        public bool UpdateCityAttendees(Int32 Id, string Name)
        {
            try
            {

                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select City from CityAttendees where ID = " + Id + ";");
                        string CityName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Customers SET City = '" + EscapeSqlText(Name) + "' WHERE City = '" + EscapeSqlText(CityName.Trim()) + "';");
                    }

                }
                return true;

            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }

        }
        /// <summary>
        /// Recreates CustomerCities_SelectAll through the same lookup, drop and create sequence as
        /// the other saved-query methods, reading Customers and CityAttendees.
        /// </summary>
        public void AttendeesCitySelectAllNew()
        {
            string query;

            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // this is the stored procedure if it exists
                    query = "CustomerCities_SelectAll";

                    // open the connection
                    conn.Open();

                    // check if the stored procedure exists
                    DataTable SP = conn.GetSchema("Views", new string[] { null, null, query });

                    conn.Close();

                    // Repository is the class that access the database method
                    using (Repository targetRepo = new Repository(ConnectionString))
                    {
                        // drop the stored procedure if it exists so it can be recreated
                        try
                        {
                            if (SP != null)
                            {
                                targetRepo.ExecuteQuery("drop proc CustomerCities_SelectAll	");
                            }
                        }
                        catch (Exception ex)
                        {
                            // table does not exist, so we can't delete it !
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // Customer cities come first, then CityAttendees entries that are
                            // non-null and non-empty. Every row carries ID 0 rather than a table
                            // ID, so the result gives names only.
                            targetRepo.ExecuteQuery(" Create proc CustomerCities_SelectAll as SELECT DISTINCT [City] AS Name, 0 AS ID FROM Customers WHERE [City] IS NOT NULL AND LEN([City])>0 UNION SELECT DISTINCT[City] AS Name, 0 AS ID FROM CityAttendees WHERE CityAttendees.City not in (SELECT City FROM Customers where Customers.City <> null and Customers.City <> '') and CityAttendees.City Is Not Null AND Len(CityAttendees.City) > 0; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                targetRepo.ExecuteQuery("drop proc CustomerCities_SelectAll");
                                targetRepo.ExecuteQuery(" Create proc CustomerCities_SelectAll as SELECT DISTINCT [City] AS Name, 0 AS ID FROM Customers WHERE [City] IS NOT NULL AND LEN([City])>0 UNION SELECT DISTINCT[City] AS Name, 0 AS ID FROM CityAttendees WHERE CityAttendees.City not in (SELECT City FROM Customers where Customers.City <> null and Customers.City <> '') and CityAttendees.City Is Not Null AND Len(CityAttendees.City) > 0; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    conn.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Creates StateAttendees, the customer-side state list. Like the other Add methods, it
        /// returns normally on any failure.
        /// </summary>
        public void AddStateAttendees()
        {
            try
            {
                // Repository is the class that access the database method
                using (Repository targetRepo = new Repository(ConnectionString))
                {
                    targetRepo.ExecuteQuery("CREATE TABLE StateAttendees (ID AUTOINCREMENT PRIMARY KEY, State Text(254))");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already"))
                {
                }
            }
        }

        /// <summary>
        /// Copies Customers.State values that are missing from StateAttendees, leaving out nulls
        /// and empty strings.
        /// </summary>
        public bool UpdateStateAtten()
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    repo.ExecuteQuery("INSERT INTO StateAttendees (State) SELECT State FROM Customers WHERE Customers.State NOT IN(SELECT State FROM StateAttendees) and Customers.State Is Not Null and Customers.State <> '';");
                }
                return true;
            }
            catch (OleDbException ex)
            {
                string e = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Blanks State on every customer whose State matches the StateAttendees entry with this
        /// ID.
        /// </summary>
        public bool DeleteNullStateAttendees(Int32 Id)
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select State from StateAttendees where ID = " + Id + ";");
                        string StateName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Customers SET State = '' WHERE State = '" + EscapeSqlText(StateName) + "'; ");
                    }
                }
                return true;
            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }


        }

        /// <summary>
        /// Renames a state on customers, matching on the trimmed StateAttendees text stored under
        /// Id.
        /// </summary>
        public bool UpdateStateAttendees(Int32 Id, string Name)
        {
            try
            {

                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select State from StateAttendees where ID = " + Id + ";");
                        string StateName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Customers SET State = '" + EscapeSqlText(Name) + "' WHERE State = '" + EscapeSqlText(StateName.Trim()) + "';");
                    }

                }
                return true;

            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }

        }

        /// <summary>
        /// Recreates CustomerStates_SelectAll from Customers and StateAttendees, using the same
        /// steps as AttendeesCitySelectAllNew.
        /// </summary>
        public void AttendeesStateSelectAllNew()
        {
            string query;

            using (OleDbConnection conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // this is the stored procedure if it exists
                    query = "CustomerStates_SelectAll";

                    // open the connection
                    conn.Open();

                    // check if the stored procedure exists
                    DataTable SP = conn.GetSchema("Views", new string[] { null, null, query });

                    conn.Close();

                    // Repository is the class that access the database method
                    using (Repository targetRepo = new Repository(ConnectionString))
                    {
                        // drop the stored procedure if it exists so it can be recreated
                        try
                        {
                            if (SP != null)
                            {
                                targetRepo.ExecuteQuery("drop proc CustomerStates_SelectAll	");
                            }
                        }
                        catch (Exception ex)
                        {
                            // table does not exist, so we can't delete it !
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }

                        try
                        {
                            // As in the city version, UNION merges identical names from both
                            // tables into one row with ID 0.
                            targetRepo.ExecuteQuery(" Create proc CustomerStates_SelectAll as SELECT DISTINCT[State] AS Name, 0 AS ID FROM Customers WHERE[State] IS NOT NULL AND LEN([State]) > 0 UNION SELECT DISTINCT[State] AS Name, 0 AS ID FROM StateAttendees WHERE StateAttendees.State not in (SELECT State FROM Customers where Customers.State <> null and Customers.State <> '') and StateAttendees.State Is Not Null AND Len(StateAttendees.State) > 0; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                targetRepo.ExecuteQuery("drop proc CustomerStates_SelectAll");
                                targetRepo.ExecuteQuery(" Create proc CustomerStates_SelectAll as SELECT DISTINCT[State] AS Name, 0 AS ID FROM Customers WHERE[State] IS NOT NULL AND LEN([State]) > 0 UNION SELECT DISTINCT[State] AS Name, 0 AS ID FROM StateAttendees WHERE StateAttendees.State not in (SELECT State FROM Customers where Customers.State <> null and Customers.State <> '') and StateAttendees.State Is Not Null AND Len(StateAttendees.State) > 0; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    conn.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Creates ZipAttendees with a 254-character Zip text column, so codes are stored as text
        /// and leading zeros are kept.
        /// </summary>
        public void AddZipAttendees()
        {
            try
            {
                // Repository is the class that access the database method
                using (Repository targetRepo = new Repository(ConnectionString))
                {
                    targetRepo.ExecuteQuery("CREATE TABLE ZipAttendees (ID AUTOINCREMENT PRIMARY KEY, Zip Text(254))");
                }
            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already"))
                {
                }
            }
        }

        /// <summary>
        /// Copies non-empty Customers.Zip values that ZipAttendees does not hold yet.
        /// </summary>
        public bool UpdateZipAT()
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    repo.ExecuteQuery("INSERT INTO ZipAttendees (Zip) SELECT Zip FROM Customers WHERE Customers.Zip NOT IN(SELECT Zip FROM ZipAttendees) and Customers.Zip Is Not Null and Customers.Zip <> '';");
                }
                return true;
            }
            catch (OleDbException ex)
            {
                string e = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Blanks Zip on every customer whose Zip equals the ZipAttendees entry with this ID.
        /// </summary>
        public bool DeleteNullZipAttendees(Int32 Id)
        {
            try
            {
                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select Zip from ZipAttendees where ID = " + Id + ";");
                        string ZipName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Customers SET Zip = '' WHERE Zip = '" + EscapeSqlText(ZipName) + "'; ");
                    }
                }
                return true;
            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }


        }

        /// <summary>
        /// Rewrites Zip on customers, changing the trimmed ZipAttendees value under Id to Name. Id
        /// 0 returns true without running any query.
        /// </summary>
        public bool UpdateZipAttendees(Int32 Id, string Name)
        {
            try
            {

                using (Repository repo = new Repository(ConnectionString))
                {
                    if (Id != 0)
                    {
                        object queryResult = repo.ExecuteQueryReturnScalar("select Zip from ZipAttendees where ID = " + Id + ";");
                        string ZipName = queryResult != DBNull.Value ? Convert.ToString(queryResult, CultureInfo.CurrentCulture) : "";
                        repo.ExecuteQuery("UPDATE Customers SET Zip = '" + EscapeSqlText(Name) + "' WHERE Zip = '" + EscapeSqlText(ZipName.Trim()) + "';");
                    }

                }
                return true;

            }
            catch (OleDbException ex1)
            {
                string sql = ex1.Message;
                return false;
            }

        }
		#endregion

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted SQL literal
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            // For example, O'Brien becomes O''Brien, which the database reads back as O'Brien
            // inside a quoted literal. Null passes through, and concatenating null into a command
            // string adds nothing, which leaves an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }
	}
}
