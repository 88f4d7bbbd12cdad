/*
 * Creates or recreates a set of saved queries in an OLE DB database, one public method per query,
 * covering categories, zip codes and company names for the Items and Attendees tables. Each method
 * follows the same sequence. It opens a connection only to ask the schema for a view with the
 * query's name, then closes it. A Repository built from the same ConnectionString then drops the
 * query and creates it anew. A failing drop is ignored, and a create that fails with "already
 * exists" triggers one more drop and create; any other create failure propagates. Apart from
 * ConnectionString the methods share no state.
 */
using System;
using LantaLor.DataAccessLayer.OleDb;
using System.Data.OleDb;
using System.Data;
using LantaLor.DataAccessLayer;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository: IDisposable
    {
        #region Methods



        public void AttendeesZipcode()
        {
            // This connection serves only the schema lookup; the drop and create go through the
            // Repository below, which is built from the same ConnectionString.
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                // Everything from the schema lookup through the create sits inside this try, so
                // any failure that escapes the inner catches passes through the close-and-rethrow
                // at the end.
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // OLE DB orders the restriction slots as catalog, schema, table name. Only the
                    // name slot is filled, so the lookup matches that name in any catalog or
                    // schema.
                    restrictions[2] = "AttendeesZipCode_SelectAll";
                    objConn.Open();
                    // The result is tested below only for null, not for its row count, so the drop
                    // is attempted whenever a table comes back, whether or not it holds a row.
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository runs its statements, so this
                    // method does not keep its own connection open during the DDL.
                    objConn.Close();

                    // The Repository is disposed at the end of this block, after the drop and the
                    // create have both run or one of them has thrown.
                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Removing the old definition first lets the create below install
                                // the current SQL instead of failing on an existing name.
                                objrep.ExecuteQuery("drop proc AttendeesZipCode_SelectAll");
                            }
                        }
                        catch (Exception ex)
                        {
                            // Any exception from the drop is dropped here whatever its message,
                            // since this test leads to an empty block; a query that does not yet
                            // exist therefore never stops the create that follows.
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        // If the create fails because the name already exists, the catch below
                        // drops the query and creates it again. Failures with any other message
                        // are rethrown.
                        try
                        {
                            // The concatenation yields one statement: the query name, a PARAMETERS
                            // clause ending in a semicolon, then a SELECT over a derived table
                            // aliased Resultset that renames nothing, since ID is aliased to
                            // itself.
                            objrep.ExecuteQuery(" Create proc AttendeesZipCode_SelectAll as " + "PARAMETERS [@PageSize] Short, " + "[@PageNumber] Short; SELECT * FROM (SELECT [Zip], [ID] as" + " ID FROM ZipAttendees WHERE Zip is not null)" + "  AS Resultset;");
                        }
                        catch (Exception ex)
                        {
                            // ToLower makes the message test case-insensitive. The retry drop and
                            // create are not wrapped in their own try, so a second failure there
                            // goes straight to the outer catch.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                objrep.ExecuteQuery("drop proc AttendeesZipCode_SelectAll");
                                // The retry repeats the create text verbatim; an edit to the query
                                // must be made in both strings, or the first attempt and the retry
                                // install different SQL.
                                objrep.ExecuteQuery(" Create proc AttendeesZipCode_SelectAll as " + "PARAMETERS [@PageSize] Short, " + "[@PageNumber] Short; SELECT * FROM (SELECT [Zip], [ID] as" + " ID FROM ZipAttendees WHERE Zip is not null)" + "  AS Resultset;");

                            }
                            else throw;
                        }


                    }

                }
                catch (Exception ex)
                {
                    // Close is harmless on a connection that is already closed. The bare throw
                    // keeps the original exception and its stack trace for the caller, and the
                    // using block disposes the connection as well.
                    objConn.Close();
                    throw;
                }



            }
        }

        /// <summary>
        /// Builds ItemsZipCode_SelectCount, a query that returns a single row holding
        /// COUNT([State]) from StateItems as ToTalRecord. COUNT over a column skips nulls: a table
        /// of 5 rows with 2 null State values gives 3.
        /// </summary>
        public void ItemsZipCodeSelectCount()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // The name in the lookup must match the one in the drop and create strings so
                    // that all three steps refer to the same query.
                    restrictions[2] = "ItemsZipCode_SelectCount";
                    objConn.Open();
                    // The same Views lookup as the other methods; only the name restriction
                    // differs.
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Runs only when the lookup returned a table; its failure is
                                // dropped by the catch below.
                                objrep.ExecuteQuery("drop proc ItemsZipCode_SelectCount");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // No PARAMETERS clause, so the saved query takes no inputs. An empty
                            // StateItems still yields one row with ToTalRecord 0.
                            objrep.ExecuteQuery(" Create proc ItemsZipCode_SelectCount as SELECT" + " COUNT([State]) AS ToTalRecord FROM StateItems;");

                        }
                        catch (Exception ex)
                        {
                            // Only an "already exists" message leads to the retry; every other
                            // create failure is rethrown to the outer catch.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                objrep.ExecuteQuery("drop proc ItemsZipCode_SelectCount");
                                objrep.ExecuteQuery(" Create proc ItemsZipCode_SelectCount as SELECT" + " COUNT([State]) AS ToTalRecord FROM StateItems;");

                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Same close-and-rethrow as in the other methods; the caller sees the original
                    // exception.
                    objConn.Close();
                    throw;
                }

            }
        }

        /// <summary>
        /// Builds AttendeesZipCode_SelectCount, counting Zip values in ZipAttendees.
        /// AttendeesZipCode_SelectAll filters on Zip is not null, and COUNT([Zip]) leaves nulls out
        /// by itself, so the count matches that query's row count. For example, 6 rows with 1 null
        /// Zip give 5 rows there and a count of 5 here.
        /// </summary>
        public void AttendeesZipCodeSelectCount()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // The lookup name, the drop and both create strings must all carry this same
                    // name.
                    restrictions[2] = "AttendeesZipCode_SelectCount";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Removes the previous definition when the lookup returned a
                                // table.
                                objrep.ExecuteQuery("drop proc AttendeesZipCode_SelectCount");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // A count query with no parameters; it always returns exactly one row,
                            // 0 for an empty table.
                            objrep.ExecuteQuery(" Create proc AttendeesZipCode_SelectCount as SELECT COUNT([Zip]) AS ToTalRecord FROM ZipAttendees; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry after "already exists": drop, then the same create text as
                                // above.
                                objrep.ExecuteQuery("drop proc AttendeesZipCode_SelectCount");
                                objrep.ExecuteQuery(" Create proc AttendeesZipCode_SelectCount as SELECT COUNT([Zip]) AS ToTalRecord FROM ZipAttendees; ");

                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void CategorySelectAll()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Same lookup pattern; the name here matches the drop and create below.
                    restrictions[2] = "Category_SelectAll";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Dropped before create; its failure is ignored by the catch that
                                // follows.
                                objrep.ExecuteQuery("drop proc Category_SelectAll");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // The inner SELECT lists only Category, so a reader of this result
                            // gets a single column and no ID.
                            objrep.ExecuteQuery(" Create proc Category_SelectAll as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM(SELECT [Category] " + "FROM Categories)  AS Resultset;");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path: the query is dropped and the identical statement is
                                // issued again.
                                objrep.ExecuteQuery("drop proc Category_SelectAll");
                                objrep.ExecuteQuery(" Create proc Category_SelectAll as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM(SELECT [Category] " + "FROM Categories)  AS Resultset;");

                            }
                            else throw;
                        }


                    }


                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void CategorySelectCell()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query; it must match the drop and create strings.
                    restrictions[2] = "Category_SelectCell";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drops the previous definition when the lookup returned a table.
                                objrep.ExecuteQuery("drop proc Category_SelectCell");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // The only input is @Name; the triple parentheses around the
                            // comparison do not change its meaning.
                            objrep.ExecuteQuery(" Create proc Category_SelectCell as PARAMETERS [@Name] Text ( 255 ); SELECT" + "[Category] FROM Categories WHERE(((Category) =[@Name])); ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // On "already exists" the query is dropped and created again with
                                // the same text.
                                objrep.ExecuteQuery("drop proc Category_SelectCell");
                                objrep.ExecuteQuery(" Create proc Category_SelectCell as PARAMETERS [@Name] Text ( 255 ); SELECT" + "[Category] FROM Categories WHERE(((Category) =[@Name])); ");

                            }
                            else throw;
                        }


                    }


                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds Category_SelectCount, returning COUNT([Category]) from Categories as ToTalRecord.
        /// Because Category_SelectAll returns null rows and this count skips them, the two can
        /// disagree: 4 rows with one null Category give 4 rows there and a count of 3 here.
        /// </summary>
        public void CategorySelectCount()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Same lookup pattern for this query name.
                    restrictions[2] = "Category_SelectCount";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drop attempt; failures are caught and ignored below.
                                objrep.ExecuteQuery("drop proc Category_SelectCount");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // One-row result with no parameters.
                            objrep.ExecuteQuery(" Create proc Category_SelectCount as SELECT" + " COUNT([Category]) AS ToTalRecord FROM Categories; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path with the same create text.
                                objrep.ExecuteQuery("drop proc Category_SelectCount");
                                objrep.ExecuteQuery(" Create proc Category_SelectCount as SELECT" + " COUNT([Category]) AS ToTalRecord FROM Categories; ");

                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }

            }
        }

        public void CategoriesInsert()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query; it matches the drop and create strings below.
                    restrictions[2] = "Categories_Insert";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drops the previous definition when the lookup returned a table.
                                objrep.ExecuteQuery("drop proc Categories_Insert");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // Each run of the saved query inserts exactly one row; running it
                            // twice with the same value inserts two rows unless the table itself
                            // rejects the duplicate.
                            objrep.ExecuteQuery(" Create proc Categories_Insert as PARAMETERS [@Category] Text " + "( 10 ) = NULL; INSERT INTO Categories(Category) VALUES" + "([@Category]); ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path: drop, then the same insert definition again.
                                objrep.ExecuteQuery("drop proc Categories_Insert");
                                objrep.ExecuteQuery(" Create proc Categories_Insert as PARAMETERS [@Category] Text " + "( 10 ) = NULL; INSERT INTO Categories(Category) VALUES" + "([@Category]); ");

                            }
                            else throw;
                        }

                    }
                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void CategoryUpdate()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // The lookup, drop and create use Categories_Update, the name this method
                    // creates.
                    restrictions[2] = "Categories_Update";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drops the previous definition when the lookup returned a table.
                                objrep.ExecuteQuery("drop proc Categories_Update");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // The PARAMETERS clause declares only @ItemName, as Text ( 20 ); the
                            // WHERE also names [@HdnItemName].
                            objrep.ExecuteQuery(" Create proc Categories_Update as " + "PARAMETERS [@ItemName] Text ( 20 ) = NULL; UPDATE Categories " + "SET Category = [@ItemName] WHERE Category = [@HdnItemName]; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path with the identical update text.
                                objrep.ExecuteQuery("drop proc Categories_Update");
                                objrep.ExecuteQuery(" Create proc Categories_Update as " + "PARAMETERS [@ItemName] Text ( 20 ) = NULL; UPDATE Categories " + "SET Category = [@ItemName] WHERE Category = [@HdnItemName]; ");

                            }
                            else throw;
                        }

                    }
                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void ItemsCompanySelect()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query.
                    restrictions[2] = "ItemsCompany_Select";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drops the previous definition when the lookup returned a table.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Select");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // The three string pieces join into one PARAMETERS declaration
                            // followed by the SELECT.
                            objrep.ExecuteQuery(" Create proc ItemsCompany_Select as PARAMETERS [@Id] Long; SELECT" + "[Company], [ID] FROM CompanyList WHERE" + "(((ID) =[@Id])); ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // On "already exists" the query is dropped and created again.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Select");
                                objrep.ExecuteQuery(" Create proc ItemsCompany_Select as PARAMETERS [@Id] Long; SELECT" + "[Company], [ID] FROM CompanyList WHERE" + "(((ID) =[@Id])); ");

                            }
                            else throw;
                        }
                    }
                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }

            }
        }

        public void ItemsCompanyInsert()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query; it matches the drop and create strings.
                    restrictions[2] = "ItemsCompany_Insert";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Removes any existing definition before the create.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Insert");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // One row per run; no other column than Company is written.
                            objrep.ExecuteQuery(" Create proc ItemsCompany_Insert as PARAMETERS [@Company] Text " + "( 20 ) = NULL; INSERT INTO CompanyList(Company) VALUES" + "([@Company]); ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path with the same insert definition.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Insert");
                                objrep.ExecuteQuery(" Create proc ItemsCompany_Insert as PARAMETERS [@Company] Text " + "( 20 ) = NULL; INSERT INTO CompanyList(Company) VALUES" + "([@Company]); ");

                            }
                            else throw;
                        }

                    }
                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void ItemsCompanyDelete()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query.
                    restrictions[2] = "ItemsCompany_Delete";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drops the previous definition when the lookup returned a table.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Delete");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // The WHERE is the only limit on the delete; a wrong @Id removes a
                            // different row instead of failing.
                            objrep.ExecuteQuery(" Create proc ItemsCompany_Delete as PARAMETERS [@Id] Long; DELETE " + "* FROM CompanyList WHERE[ID] = [@Id]; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // On "already exists" the query is dropped and recreated.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Delete");
                                objrep.ExecuteQuery(" Create proc ItemsCompany_Delete as PARAMETERS [@Id] Long; DELETE " + "* FROM CompanyList WHERE[ID] = [@Id]; ");

                            }
                            else throw;
                        }

                    }
                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void ItemsCompanyUpdate()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query.
                    restrictions[2] = "ItemsCompany_Update";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Removes any existing definition first.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Update");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // The PARAMETERS clause declares only @Company, as Text ( 20 ); [@Id]
                            // appears only in the WHERE.
                            objrep.ExecuteQuery(" Create proc ItemsCompany_Update as PARAMETERS [@Company] Text " + "( 20 ) = NULL; UPDATE CompanyList SET Company = " + "[@Company] WHERE ID = [@Id]; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path with the identical update text.
                                objrep.ExecuteQuery("drop proc ItemsCompany_Update");
                                objrep.ExecuteQuery(" Create proc ItemsCompany_Update as PARAMETERS [@Company] Text " + "( 20 ) = NULL; UPDATE CompanyList SET Company = " + "[@Company] WHERE ID = [@Id]; ");

                            }
                            else throw;
                        }

                    }
                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }

            }
        }

        public void ItemsCompanySelectIdentity()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query.
                    restrictions[2] = "ItemsCompany_SelectIdentity";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drops the previous definition when the lookup returned a table.
                                objrep.ExecuteQuery("drop proc ItemsCompany_SelectIdentity");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // No PARAMETERS clause; the only output column is NewId.
                            objrep.ExecuteQuery(" Create proc ItemsCompany_SelectIdentity as " + "SELECT @@IDENTITY AS NewId FROM CompanyList; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // On "already exists" the query is dropped and created again.
                                objrep.ExecuteQuery("drop proc ItemsCompany_SelectIdentity");
                                objrep.ExecuteQuery(" Create proc ItemsCompany_SelectIdentity as " + "SELECT @@IDENTITY AS NewId FROM CompanyList; ");

                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds ItemsCompanyUnique_SelectAll, returning Company and ID from CompanyList for rows
        /// whose Company is neither empty nor null. In Access, IsNull returns -1 for True, so
        /// isnull(Company)&lt;&gt;-1 keeps only non-null values. For 'Acme', '' and null, only
        /// 'Acme' survives.
        /// </summary>
        public void ItemsCompanyUniqueSelectAll()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query.
                    restrictions[2] = "ItemsCompanyUnique_SelectAll";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Removes any existing definition first.
                                objrep.ExecuteQuery("drop proc ItemsCompanyUnique_SelectAll");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // Both conditions are needed for the result above: Company<>'' removes
                            // empty strings, and the IsNull test states the null case explicitly.
                            objrep.ExecuteQuery(" Create proc ItemsCompanyUnique_SelectAll as PARAMETERS [@PageSize] Short, " + "[@PageNumber] Short; SELECT * FROM(SELECT [Company], " + "[ID] FROM CompanyList WHERE Company<>'' and isnull(Company)<>-1)" + "  AS Resultset; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path with the same SELECT.
                                objrep.ExecuteQuery("drop proc ItemsCompanyUnique_SelectAll");
                                objrep.ExecuteQuery(" Create proc ItemsCompanyUnique_SelectAll as PARAMETERS [@PageSize] Short, " + "[@PageNumber] Short; SELECT * FROM(SELECT [Company], " + "[ID] FROM CompanyList WHERE Company<>'' and isnull(Company)<>-1)" + "  AS Resultset; ");

                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Builds AttendeesCompany_SelectAll, the CompanyAttendees counterpart of
        /// ItemsCompanyUnique_SelectAll, with the same filter on Company: empty strings and nulls
        /// are left out, and ID is returned under its own name.
        /// </summary>
        public void AttendeesCompanySelectAll()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    // Lookup name for this query.
                    restrictions[2] = "AttendeesCompany_SelectAll";
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                // Drops the previous definition when the lookup returned a table.
                                objrep.ExecuteQuery("drop proc AttendeesCompany_SelectAll");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // Two Short parameters are declared, then the filtered SELECT wrapped
                            // as Resultset.
                            objrep.ExecuteQuery(" Create proc AttendeesCompany_SelectAll as PARAMETERS [@PageSize] Short, " + "[@PageNumber] Short; SELECT * FROM(SELECT [Company], " + "[ID] as ID FROM CompanyAttendees WHERE Company<>'' and isnull(Company)<>-1 ) " + " AS Resultset; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // On "already exists" the query is dropped and created again.
                                objrep.ExecuteQuery("drop proc AttendeesCompany_SelectAll");
                                objrep.ExecuteQuery(" Create proc AttendeesCompany_SelectAll as PARAMETERS [@PageSize] Short, " + "[@PageNumber] Short; SELECT * FROM(SELECT [Company], " + "[ID] as ID FROM CompanyAttendees WHERE Company<>'' and isnull(Company)<>-1 ) " + " AS Resultset;");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }

            }
        }

        /// <summary>
        /// Builds ItemsCompany_SelectCount, returning COUNT([Company]) from CompanyList as
        /// ToTalRecord. The count skips nulls but includes empty strings, so it can exceed the row
        /// count of ItemsCompanyUnique_SelectAll: rows 'Acme', '' and null give a count of 2 here
        /// against 1 row there.
        /// </summary>
        public void ItemsCompanySelectCount()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    restrictions[2] = "ItemsCompany_SelectCount\t";
                    // The connection opens only for this lookup and closes right after.
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                objrep.ExecuteQuery("drop proc ItemsCompany_SelectCount\t");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // A one-row count with no parameters.
                            objrep.ExecuteQuery(" Create proc ItemsCompany_SelectCount\tas SELECT" + " COUNT([Company]) AS ToTalRecord FROM CompanyList; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path after "already exists".
                                objrep.ExecuteQuery("drop proc ItemsCompany_SelectCount");
                                objrep.ExecuteQuery(" Create proc ItemsCompany_SelectCount\tas SELECT" + " COUNT([Company]) AS ToTalRecord FROM CompanyList; ");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }

            }
        }

        /// <summary>
        /// Builds AttendeesCompany_SelectCount, counting non-null Company values in
        /// CompanyAttendees. As with the Items pair, empty strings are counted here but filtered
        /// out by AttendeesCompany_SelectAll, so the two totals differ whenever a row holds ''.
        /// </summary>
        public void AttendeesCompanySelectCount()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    restrictions[2] = "AttendeesCompany_SelectCount\t";
                    // Schema lookup on its own short-lived connection.
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                objrep.ExecuteQuery("drop proc AttendeesCompany_SelectCount\t");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // One row with ToTalRecord, 0 for an empty table.
                            objrep.ExecuteQuery(" Create proc AttendeesCompany_SelectCount\tas SELECT" + " COUNT([Company]) AS ToTalRecord FROM CompanyAttendees; ");

                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path after "already exists".
                                objrep.ExecuteQuery("drop proc AttendeesCompany_SelectCount");
                                objrep.ExecuteQuery(" Create proc AttendeesCompany_SelectCount\tas SELECT" + " COUNT([Company]) AS ToTalRecord FROM CompanyAttendees; ");

                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }

            }
        }

        public void AttendeesCompanySelect()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    restrictions[2] = "AttendeesCompany_Select\t";
                    // The lookup connection is opened and closed around GetSchema only.
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                objrep.ExecuteQuery("drop proc AttendeesCompany_Select\t");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // Mirrors ItemsCompany_Select against CompanyAttendees instead of
                            // CompanyList.
                            objrep.ExecuteQuery(" Create proc AttendeesCompany_Select as PARAMETERS [@Id] Long; " + "SELECT[Company], [ID] AS ID FROM CompanyAttendees WHERE" + "(((ID) =[@Id])); ");


                        }


                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // On "already exists" the query is dropped and created again.
                                objrep.ExecuteQuery("drop proc AttendeesCompany_Select");
                                objrep.ExecuteQuery(" Create proc AttendeesCompany_Select as PARAMETERS [@Id] Long; " + "SELECT[Company], [ID] AS ID FROM CompanyAttendees WHERE" + "(((ID) =[@Id])); ");

                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }

            }
        }

        public void AttendeesCompanyInsert()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    restrictions[2] = "AttendeesCompany_Insert\t";
                    // Schema lookup on its own connection, closed before the DDL.
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                objrep.ExecuteQuery("drop proc AttendeesCompany_Insert\t");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // One row per run; only the Company column is written.
                            objrep.ExecuteQuery(" Create proc AttendeesCompany_Insert as PARAMETERS [@Company] " + "Text ( 20 ) = NULL; INSERT INTO CompanyAttendees(Company) " + "VALUES([@Company]); ");


                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path with the same insert definition.
                                objrep.ExecuteQuery("drop proc AttendeesCompany_Insert");
                                objrep.ExecuteQuery(" Create proc AttendeesCompany_Insert as PARAMETERS [@Company] " + "Text ( 20 ) = NULL; INSERT INTO CompanyAttendees(Company) " + "VALUES([@Company]); ");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void AttendeesCompanyUpdate()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    restrictions[2] = "AttendeesCompany_Update\t";
                    // Schema lookup, closed before the Repository runs.
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                objrep.ExecuteQuery("drop proc AttendeesCompany_Update\t");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // As in ItemsCompany_Update, only @Company is declared, and [@Id]
                            // appears only in the WHERE.
                            objrep.ExecuteQuery(" Create proc AttendeesCompany_Update as PARAMETERS [@Company] Text " + "( 20 ) = NULL; UPDATE CompanyAttendees SET Company = " + "[@Company] WHERE ID = [@Id]; ");


                        }


                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Retry path with the identical update text.
                                objrep.ExecuteQuery("drop proc AttendeesCompany_Update");
                                objrep.ExecuteQuery(" Create proc AttendeesCompany_Update as PARAMETERS [@Company] Text " + "( 20 ) = NULL; UPDATE CompanyAttendees SET Company = " + "[@Company] WHERE ID = [@Id]; ");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception ex)
                {
                    objConn.Close();
                    throw;
                }
            }
        }

        public void AttendeesCompanySelectIdentity()
        {
            using (OleDbConnection objConn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    //Check if view already exists

                    var restrictions = new string[3];
                    restrictions[2] = "AttendeesCompany_SelectIdentity\t";
                    // Schema lookup on its own connection.
                    objConn.Open();
                    DataTable objTable = objConn.GetSchema("Views", restrictions);
                    objConn.Close();

                    using (var objrep = new LantaLor.DataAccessLayer.OleDb.Repository(ConnectionString))
                    {
                        try
                        {
                            //delete If already Exists 
                            if (objTable != null)
                            {
                                objrep.ExecuteQuery("drop proc AttendeesCompany_SelectIdentity\t");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                            }
                        }
                        try
                        {
                            // No parameters; NewId is the only output column.
                            objrep.ExecuteQuery(" Create proc AttendeesCompany_SelectIdentity as SELECT" + " @@IDENTITY AS NewId FROM CompanyAttendees; ");


                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                objrep.ExecuteQuery("drop proc AttendeesCompany_SelectIdentity");
                                // The retry splits the string differently, but the joined text is
                                // the same statement as the first create.
                                objrep.ExecuteQuery(" Create proc AttendeesCompany_SelectIdentity as " + "SELECT" + " @@IDENTITY AS NewId FROM CompanyAttendees; ");

                            }
                            else throw;
                        }

                    }

                }
                catch (Exception ex)
                {
                    // The connection is closed and the original exception rethrown unchanged.
                    objConn.Close();
                    throw;
                }
            }
        }



        #endregion
    }
}
