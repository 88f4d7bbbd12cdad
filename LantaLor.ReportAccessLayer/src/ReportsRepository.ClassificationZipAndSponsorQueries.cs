/*
 * Rebuilds a set of saved parameter queries for classifications, attendee zip codes, state items
 * and sponsors, and resets one fixed 'Basket' row in the types table, all through OleDb. Each
 * query method runs the same steps in order: open a connection, look the query name up in the
 * "Views" schema, close that connection, then drop and re-create the query through a Repository
 * built from the same ConnectionString. A failed drop is swallowed. A create that fails with
 * "already exists" gets one more drop and create, and any other failure goes back to the caller.
 * The methods share only ConnectionString and do not depend on each other, so they can be called
 * in any order.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Linq;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Defines AttendeesClassification_SelectCount, which returns one row whose ToTalRecord
        /// column is COUNT over Classification. COUNT skips nulls, so a table of 5 rows with one
        /// null Classification gives 4, and an empty table gives 0.
        /// </summary>
        public void AttendeesClassificationSelectCount()
        {
            // The using block disposes this connection on every way out of the method, including
            // the rethrow in the outer catch.
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // For the Views schema collection the restriction slots are catalog, schema
                    // and table name, in that order. Only the third slot is set, and the two null
                    // slots match any value.
                    string[] restrictions = new string[3];
                    // This name must match the name in the drop and create strings below. If it
                    // does not, the lookup checks a different object from the one being replaced.
                    restrictions[2] = "AttendeesClassification_SelectCount";
                    // GetSchema needs an open connection, so Open has to come first. A bad
                    // ConnectionString or an unreachable data source fails here, before anything
                    // is dropped.
                    connection.Open();

                    // The result is only tested for null further down, never for rows. A returned
                    // table with zero rows therefore still leads to the drop attempt, whose
                    // failure is then swallowed.
                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // Closed before the Repository starts. The Repository gets only the connection
                    // string, so this lookup connection is not held open while the DDL runs.
                    connection.Close();

                    // Disposed at the end of the block whether the create succeeds, the retry
                    // succeeds or an exception escapes.
                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            // The drop is attempted first because a create under a name that is
                            // still defined fails.
                            if (storedProcedures != null)
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_SelectCount");
                            }
                        }
                        catch (Exception ex)
                        {
                            // The matched branch is empty and nothing rethrows, so every exception
                            // from the drop is swallowed, whatever its message. Control always
                            // moves on to the create.
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // The statement text is fixed and takes nothing from the caller.
                            // Running the method again replaces the query with this same
                            // definition.
                            dbContext.ExecuteQuery(" Create proc AttendeesClassification_SelectCount as SELECT COUNT([Classification]) AS ToTalRecord FROM Classifications; ");
                        }
                        catch (Exception ex)
                        {
                            // If the drop above failed silently and the query is still there, the
                            // create fails with "already exists". That case gets one more drop and
                            // create. Any other create failure is rethrown to the caller.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                // Unlike the first drop, this one sits outside any local catch, so
                                // a failure here ends the retry at once.
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_SelectCount");
                                // This text must stay identical to the first create above. If the
                                // two drift apart, the stored definition depends on which path
                                // ran.
                                dbContext.ExecuteQuery(" Create proc AttendeesClassification_SelectCount as SELECT COUNT([Classification]) AS ToTalRecord FROM Classifications; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // Failures from opening the connection, the schema lookup, building the
                    // Repository, the create or the retry path get this far. They go to the
                    // caller after the connection is closed. The using block would also close it.
                    connection.Close();
                    // A bare throw keeps the original exception and its stack trace for the
                    // caller.
                    throw;
                }
            }
        }
        public void AttendeesClassificationInsert()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the insert query; it must equal the name used in both drop
                    // statements and both create statements of this method.
                    restrictions[2] = "AttendeesClassification_Insert";
                    connection.Open();

                    // A lookup that fails here, before any drop runs, leaves the current query
                    // untouched.
                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // When no query of this name exists, this drop fails and the catch
                                // below lets the method continue to the create.
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_Insert");
                            }
                        }
                        catch (Exception ex)
                        {
                            // As in the other query methods, the empty branch means every drop
                            // exception is ignored, not only the missing-object message.
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only the Classification column is listed. Every other column of the
                            // new row gets its default or autonumber value.
                            dbContext.ExecuteQuery(" Create proc AttendeesClassification_Insert as PARAMETERS [@Classification] Text ( 20 ) = NULL; INSERT INTO Classifications(Classification) VALUES([@Classification]); ");
                        }
                        catch (Exception ex)
                        {
                            // The message is lowercased before the test, so a change in letter
                            // case does not matter. A message worded differently, for example by a
                            // provider in another language, goes to the else and is rethrown.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_Insert");
                                // The new row's key can be read with
                                // AttendeesClassification_SelectIdentity. That only works on the
                                // connection that ran this insert, because @@IDENTITY is tracked
                                // per connection.
                                dbContext.ExecuteQuery(" Create proc AttendeesClassification_Insert as PARAMETERS [@Classification] Text ( 20 ) = NULL; INSERT INTO Classifications(Classification) VALUES([@Classification]); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesClassificationSelectIdentity()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // The same name appears in both drop statements and both create strings of
                    // this method; all of them must change together.
                    restrictions[2] = "AttendeesClassification_SelectIdentity";
                    connection.Open();

                    // The schema table is only kept to decide whether to try the drop; none of its
                    // rows are read.
                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Failing here is expected the first time the method runs against
                                // a database that has never held this query.
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_SelectIdentity");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // FROM Classifications makes the query return one row per table row,
                            // each with the same NewId. With 3 rows it returns 3 equal values, and
                            // with an empty table it returns no rows.
                            dbContext.ExecuteQuery(" Create proc AttendeesClassification_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Classifications; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_SelectIdentity");
                                // Same text as the first create, so both paths store an identical
                                // identity query.
                                dbContext.ExecuteQuery(" Create proc AttendeesClassification_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Classifications; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesClassificationUpdate()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the update query; it must match the strings in the drop and
                    // create calls below.
                    restrictions[2] = "AttendeesClassification_Update";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository does its work, just as in
                    // every other query method here.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A drop that fails for any reason leaves the old query in place,
                                // and the create below then meets "already exists".
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_Update");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only [@Classification] is declared in PARAMETERS; [@HdnName] appears
                            // only in the WHERE. Because the match is on the name column, two rows
                            // that both hold the old value are both renamed.
                            dbContext.ExecuteQuery(" Create proc AttendeesClassification_Update as PARAMETERS [@Classification] Text ( 20 ) = NULL; UPDATE Classifications SET Classification = [@Classification] WHERE Classification = [@HdnName]; ");
                        }
                        catch (Exception ex)
                        {
                            // Only this message starts the retry. Any other create failure, for
                            // example a syntax error in the text, is rethrown.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_Update");
                                // The retry creates the same by-name update; a failure here goes
                                // to the outer catch.
                                dbContext.ExecuteQuery(" Create proc AttendeesClassification_Update as PARAMETERS [@Classification] Text ( 20 ) = NULL; UPDATE Classifications SET Classification = [@Classification] WHERE Classification = [@HdnName]; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesClassificationSelect()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the select query; the drop and create strings use the same
                    // name.
                    restrictions[2] = "AttendeesClassification_Select";
                    connection.Open();

                    // A null result skips the drop; only the create then runs.
                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Dropping first lets the create below store the current text even
                                // when an older definition exists.
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_Select");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // [@Name] is declared as Text 255, while the insert and update queries
                            // for the same column declare Text 20. The comparison is an exact
                            // equality, with no pattern matching.
                            dbContext.ExecuteQuery(" Create proc AttendeesClassification_Select as PARAMETERS [@Name] Text ( 255 );SELECT[Classification] FROM Classifications WHERE(((Classification) =[@Name])); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesClassification_Select");
                                // Identical to the first create so that a retry stores the same
                                // lookup.
                                dbContext.ExecuteQuery(" Create proc AttendeesClassification_Select as PARAMETERS [@Name] Text ( 255 );SELECT[Classification] FROM Classifications WHERE(((Classification) =[@Name])); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesZipCodeSelect()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the zip select query, shared with the drop and create
                    // strings below.
                    restrictions[2] = "AttendeesZipCode_Select";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The lookup connection is closed before the Repository runs any statement.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Any error from this drop is absorbed by the catch below.
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Select");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // The filter is on ID, not on the zip value, so only rows with that ID
                            // come back. [ID] is aliased to its own name, so the result column is
                            // ID.
                            dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Select as PARAMETERS [@Id] Long; SELECT[Zip], [ID] AS ID FROM ZipAttendees WHERE(((ID) =[@Id])); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Select");
                                // Same definition as the first create; a failure here goes to the
                                // outer catch.
                                dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Select as PARAMETERS [@Id] Long; SELECT[Zip], [ID] AS ID FROM ZipAttendees WHERE(((ID) =[@Id])); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesZipCodeInsert()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the zip insert query; the four statements below repeat it.
                    restrictions[2] = "AttendeesZipCode_Insert";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The schema table is only used for the null test before the drop.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A failed drop leaves the old query in place, and the "already
                                // exists" branch below deals with that case.
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Insert");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only Zip is given a value, so ID and every other column take their
                            // defaults or autonumber values.
                            dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Insert as PARAMETERS [@Zip] Text ( 20 ) = NULL; INSERT INTO ZipAttendees(Zip) VALUES([@Zip]); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Insert");
                                // The second create after the retry drop uses the same insert
                                // text.
                                dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Insert as PARAMETERS [@Zip] Text ( 20 ) = NULL; INSERT INTO ZipAttendees(Zip) VALUES([@Zip]); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Defines AttendeesZipCode_SelectIdentity, reading the connection's last autonumber value
        /// through ZipAttendees.
        /// </summary>
        public void AttendeesZipCodeSelectIdentity()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the zip identity query.
                    restrictions[2] = "AttendeesZipCode_SelectIdentity";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed here, before the Repository is built.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Errors from this drop never reach the caller.
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_SelectIdentity");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // The row count follows the row count of ZipAttendees, not a fixed
                            // one. An empty table yields no NewId even right after an insert
                            // elsewhere, and 4 rows yield the same NewId 4 times.
                            dbContext.ExecuteQuery(" Create proc AttendeesZipCode_SelectIdentity as SELECT @@IDENTITY AS NewId FROM ZipAttendees; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_SelectIdentity");
                                // The retry repeats the same identity text.
                                dbContext.ExecuteQuery(" Create proc AttendeesZipCode_SelectIdentity as SELECT @@IDENTITY AS NewId FROM ZipAttendees; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesZipCodeUpdate()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the zip update query, repeated in the drop and create
                    // statements.
                    restrictions[2] = "AttendeesZipCode_Update";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed before any DDL is sent.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A failure is tolerated here because the create path has its own
                                // handling for a name that is still defined.
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Update");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only [@Zip] is declared in PARAMETERS; [@Id] appears only in the
                            // WHERE. An ID that matches no row changes nothing and raises no error
                            // in the statement itself.
                            dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Update as PARAMETERS [@Zip] Text ( 20 ) = NULL; UPDATE ZipAttendees SET Zip = [@Zip] WHERE ID = [@Id]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Update");
                                // The retry uses the same update text as the first create.
                                dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Update as PARAMETERS [@Zip] Text ( 20 ) = NULL; UPDATE ZipAttendees SET Zip = [@Zip] WHERE ID = [@Id]; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesZipCodeDelete()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the zip delete query.
                    restrictions[2] = "AttendeesZipCode_Delete";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The lookup connection is released before the Repository runs the drop and
                    // create.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Any exception from this drop is swallowed by the catch below.
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Delete");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // The star in DELETE * does not widen the delete; only the WHERE on
                            // [ID] decides which rows go.
                            dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Delete as PARAMETERS [@Id] Long; DELETE * FROM ZipAttendees WHERE[ID] = [@Id]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesZipCode_Delete");
                                // The same delete text is stored on the retry path.
                                dbContext.ExecuteQuery(" Create proc AttendeesZipCode_Delete as PARAMETERS [@Id] Long; DELETE * FROM ZipAttendees WHERE[ID] = [@Id]; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Leaves the types table with exactly one 'Basket' row when both statements succeed. The
        /// delete removes every existing 'Basket' row, then one is inserted, so calling it twice
        /// still gives one row, and 2 old rows also become 1.
        /// </summary>
        public void InsertTypes()
        {

            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    // If opening fails, for example because ConnectionString is wrong, the method
                    // stops before either statement touches the table.
                    connection.Open();
                    using (Repository dbContext = new Repository(ConnectionString))

                    {

                        try
                        {
                            // The delete has to come before the insert. Otherwise each call would
                            // add one more 'Basket' row.
                            dbContext.ExecuteQuery("DELETE from types where Type ='Basket';   ");
                            // The values list has one value and no column names, so the statement
                            // depends on how the types table's columns are laid out.
                            dbContext.ExecuteQuery("insert into types values('Basket'); ");
                        }
                        catch (Exception ex)
                        {
                            // A missing table or constraint is swallowed. Any other failure of the
                            // delete or the insert goes to the caller. If the delete succeeds and
                            // the insert fails, no 'Basket' row is left.
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                            else throw;
                            // This is reached only when the message matched, because the else
                            // branch rethrows. Control then leaves the catch and falls through to
                            // the Close below.
                            connection.Close();
                        }
                        // Calling Close on an OleDbConnection that is already closed raises no
                        // error, so closing again after the catch is harmless.
                        connection.Close();
                    }
                }
                catch (Exception)
                {
                    // Failures to open the connection or to build the Repository, and any
                    // statement failure that is not the missing-table case, are closed and
                    // rethrown here.
                    connection.Close();
                    throw;
                }
            }
        }
        public void ItemsZipCodeSelect()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for this query; the drop and create strings below use the same
                    // name.
                    restrictions[2] = "ItemsZipCode_Select";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository starts.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A failed drop is ignored, and the create then either succeeds or
                                // takes the retry path.
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Select");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // The filter is on ID, so only rows with that ID are returned, with
                            // the columns State and ID.
                            dbContext.ExecuteQuery(" Create proc ItemsZipCode_Select as PARAMETERS [@Id] Long; SELECT[State], [ID] FROM StateItems WHERE(((ID) =[@Id])); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Select");
                                // The same select text is used on the retry.
                                dbContext.ExecuteQuery(" Create proc ItemsZipCode_Select as PARAMETERS [@Id] Long; SELECT[State], [ID] FROM StateItems WHERE(((ID) =[@Id])); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void ItemsZipCodeInsert()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the StateItems insert query.
                    restrictions[2] = "ItemsZipCode_Insert";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // Only the null test below uses this schema result.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // If the query does not exist yet, this drop fails and the method
                                // goes on to the create.
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Insert");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only State gets a value, so every other StateItems column takes its
                            // default or autonumber value.
                            dbContext.ExecuteQuery(" Create proc ItemsZipCode_Insert as PARAMETERS [@State] Text ( 20 ) = NULL; INSERT INTO StateItems(State) VALUES([@State]); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Insert");
                                // The retry stores the same insert text.
                                dbContext.ExecuteQuery(" Create proc ItemsZipCode_Insert as PARAMETERS [@State] Text ( 20 ) = NULL; INSERT INTO StateItems(State) VALUES([@State]); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void ItemsZipCodeUpdate()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the StateItems update query.
                    restrictions[2] = "ItemsZipCode_Update";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The lookup connection is closed before the DDL runs.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A failure here is absorbed, and the create's "already exists"
                                // branch covers a query that is still defined.
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Update");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // [@State] is declared with a type and [@Id] is used only in the
                            // WHERE. An ID with no row leaves the table unchanged.
                            dbContext.ExecuteQuery(" Create proc ItemsZipCode_Update as PARAMETERS [@State] Text ( 20 ) = NULL; UPDATE StateItems SET State = [@State] WHERE ID = [@Id]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Update");
                                // The same update text is used on the retry.
                                dbContext.ExecuteQuery(" Create proc ItemsZipCode_Update as PARAMETERS [@State] Text ( 20 ) = NULL; UPDATE StateItems SET State = [@State] WHERE ID = [@Id]; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void ItemsZipCodeDelete()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the StateItems delete query.
                    restrictions[2] = "ItemsZipCode_Delete";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository is built.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A drop failure does not stop the method.
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Delete");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only the WHERE on [ID] limits the delete; the star adds nothing to
                            // it.
                            dbContext.ExecuteQuery(" Create proc ItemsZipCode_Delete as PARAMETERS [@Id] Long; DELETE * FROM StateItems WHERE[ID] = [@Id]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_Delete");
                                // The retry repeats the delete text unchanged.
                                dbContext.ExecuteQuery(" Create proc ItemsZipCode_Delete as PARAMETERS [@Id] Long; DELETE * FROM StateItems WHERE[ID] = [@Id]; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Defines ItemsZipCode_SelectIdentity, returning the connection's last autonumber value
        /// once per StateItems row.
        /// </summary>
        public void ItemsZipCodeSelectIdentity()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the StateItems identity query.
                    restrictions[2] = "ItemsZipCode_SelectIdentity";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is released here, before any DDL.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Any drop exception is swallowed below.
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_SelectIdentity");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // With 2 StateItems rows the query returns NewId twice; with none it
                            // returns nothing. Callers that want one value have to read only the
                            // first row.
                            dbContext.ExecuteQuery(" Create proc ItemsZipCode_SelectIdentity as SELECT @@IDENTITY AS NewId FROM StateItems; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc ItemsZipCode_SelectIdentity");
                                // The retry uses the same identity text.
                                dbContext.ExecuteQuery(" Create proc ItemsZipCode_SelectIdentity as SELECT @@IDENTITY AS NewId FROM StateItems; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesSponsorSelect()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // The stored name uses the spelling Sponser, as do all the sponsor query names
                    // below, so callers have to execute that exact name.
                    restrictions[2] = "AttendeesSponser_Select";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository runs the drop.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A drop that fails is ignored, and the create follows.
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_Select");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // [@Name] is declared as Text 255, wider than the Text 20 that the
                            // sponsor insert and update use. The match is exact equality.
                            dbContext.ExecuteQuery(" Create proc AttendeesSponser_Select as PARAMETERS [@Name] Text ( 255 ); SELECT[Sponsor] FROM Sponsors WHERE(((Sponsor) =[@Name])); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_Select");
                                // The retry stores the same select text.
                                dbContext.ExecuteQuery(" Create proc AttendeesSponser_Select as PARAMETERS [@Name] Text ( 255 ); SELECT[Sponsor] FROM Sponsors WHERE(((Sponsor) =[@Name])); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Defines AttendeesSponser_SelectAll, which lists every Sponsor value that is neither
        /// empty nor null.
        /// </summary>
        public void AttendeesSponsorSelectAll()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the list-all sponsor query.
                    restrictions[2] = "AttendeesSponser_SelectAll";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The lookup connection is closed before the DDL.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Any failure of this drop is swallowed.
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_SelectAll");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // IsNull gives -1 (True) for a null value here, so isnull(Sponsor) <>
                            // -1 keeps only non-null rows, and Sponsor <> '' drops empty strings.
                            // With rows 'A', '' and Null, only 'A' comes back. The outer SELECT *
                            // returns the subquery's rows as they are.
                            dbContext.ExecuteQuery(" Create proc AttendeesSponser_SelectAll as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM (SELECT [Sponsor] FROM Sponsors WHERE Sponsor <> '' and isnull(Sponsor) <> -1)  AS Resultset; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_SelectAll");
                                // The retry stores the same list text.
                                dbContext.ExecuteQuery(" Create proc AttendeesSponser_SelectAll as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM (SELECT [Sponsor] FROM Sponsors WHERE Sponsor <> '' and isnull(Sponsor) <> -1)  AS Resultset; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Defines AttendeesSponser_SelectCount, which returns ToTalRecord, the count of non-null
        /// Sponsor values.
        /// </summary>
        public void AttendeesSponsorSelectCount()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the sponsor count query.
                    restrictions[2] = "AttendeesSponser_SelectCount";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository starts.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A drop failure does not stop the create.
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_SelectCount");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // COUNT skips nulls but counts empty strings, so this can be larger
                            // than the number of rows SelectAll lists. Rows 'A', '' and Null count
                            // 2, while SelectAll returns 1.
                            dbContext.ExecuteQuery(" Create proc AttendeesSponser_SelectCount as SELECT COUNT([Sponsor]) AS ToTalRecord FROM Sponsors; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_SelectCount");
                                // The retry repeats the count text.
                                dbContext.ExecuteQuery(" Create proc AttendeesSponser_SelectCount as SELECT COUNT([Sponsor]) AS ToTalRecord FROM Sponsors; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Defines AttendeesSponser_SelectIdentity, reading the connection's last autonumber value
        /// once per Sponsors row.
        /// </summary>
        public void AttendeesSponsorSelectIdentity()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the sponsor identity query.
                    restrictions[2] = "AttendeesSponser_SelectIdentity";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The lookup connection is closed before any DDL.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Any exception from this drop is ignored.
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_SelectIdentity");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // @@IDENTITY belongs to the connection that runs the query. It
                            // reflects an insert into Sponsors only when the insert ran on that
                            // same connection, and an empty Sponsors table returns no row.
                            dbContext.ExecuteQuery(" Create proc AttendeesSponser_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Sponsors; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_SelectIdentity");
                                // The same identity text is used on the retry.
                                dbContext.ExecuteQuery(" Create proc AttendeesSponser_SelectIdentity as SELECT @@IDENTITY AS NewId FROM Sponsors; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesSponsorInsert()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the sponsor insert query.
                    restrictions[2] = "AttendeesSponser_Insert";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The connection is closed before the Repository runs.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // A failed drop is tolerated, and the create path handles a name
                                // that is still defined.
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_Insert");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only the Sponsor column is filled; the other columns get their
                            // defaults or autonumber values.
                            dbContext.ExecuteQuery(" Create proc AttendeesSponser_Insert as PARAMETERS [@Sponsor] Text ( 20 ) = NULL; INSERT INTO Sponsors(Sponsor) VALUES([@Sponsor]); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_Insert");
                                // The retry stores the same insert text.
                                dbContext.ExecuteQuery(" Create proc AttendeesSponser_Insert as PARAMETERS [@Sponsor] Text ( 20 ) = NULL; INSERT INTO Sponsors(Sponsor) VALUES([@Sponsor]); ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
        public void AttendeesSponsorUpdate()
        {
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    string[] restrictions = new string[3];
                    // Lookup name for the sponsor update query.
                    restrictions[2] = "AttendeesSponser_Update";
                    connection.Open();

                    DataTable storedProcedures = connection.GetSchema("Views", restrictions);
                    // The lookup connection is closed before the DDL runs.
                    connection.Close();

                    using (Repository dbContext = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (storedProcedures != null)
                            {
                                // Any drop failure is swallowed, and the create follows.
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_Update");
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {
                                //ok to proceed
                            }
                        }
                        try
                        {
                            // Only [@Sponsor] is declared in PARAMETERS; [@HdnName] appears only
                            // in the WHERE. Because the match is on the value, every row that
                            // shares the old name changes together, and no match changes nothing.
                            dbContext.ExecuteQuery(" Create proc AttendeesSponser_Update as PARAMETERS [@Sponsor] Text ( 20 ) = NULL; UPDATE Sponsors SET Sponsor = [@Sponsor] WHERE Sponsor = [@HdnName]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                dbContext.ExecuteQuery("drop proc AttendeesSponser_Update");
                                // The retry stores the same update text; a failure here reaches
                                // the outer catch and the caller.
                                dbContext.ExecuteQuery(" Create proc AttendeesSponser_Update as PARAMETERS [@Sponsor] Text ( 20 ) = NULL; UPDATE Sponsors SET Sponsor = [@Sponsor] WHERE Sponsor = [@HdnName]; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    connection.Close();
                    throw;
                }
            }
        }
    }
}
