/*
 * Keeps a Jet/Access database schema in step with the code. Some methods add columns or a table
 * with ALTER TABLE and CREATE TABLE. The others replace saved queries, created with CREATE PROC,
 * that read items, bids, customers, sponsors and attendee states. Each query method looks the name
 * up with OleDbConnection.GetSchema, tries a drop, then creates the query; if the create still
 * reports that it already exists, it drops and creates once more, and every other create failure
 * is rethrown. The column and table methods swallow their errors, apart from the WebAddress
 * change, which rethrows, and several queries select columns that those methods add.
 */
using System;
using System.Data;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.ReportAccessLayer.ReportsDataSetTableAdapters;
using LantaLor.BusinessObjects.Bidlogic;
using LantaLor.BusinessObjects.Commonware;
namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// Data access layer(DAL) for Lantalor "Reports" tables
    /// </summary>
    public partial class ReportsRepository : IDisposable
    {
        #region Reports And Stored Procedures Related Changes
        
        /// <summary>
        /// Add Stored Procedure AttendeesState_SelectCount
        /// </summary>
        public void AttendeesStateSelectCount()
        {
            // The connection is used only for the schema lookup; the drop and create statements
            // run through a separate Repository built from the same ConnectionString.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    // The restriction array is catalog, schema, name, so only entries named
                    // AttendeesState_SelectCount are listed. The drop below is attempted whenever
                    // a table comes back, whether or not it has rows, and its catch absorbs the
                    // failure when there is nothing to drop.
                    DataTable objTable = objConnection.GetSchema("Views", new[] {null, null, "AttendeesState_SelectCount"});
                    // Closed straight after the lookup, so this connection stays closed while the
                    // Repository statements run; the outer catch closes it again only as a guard.
                    objConnection.Close();
                    // The Repository is disposed when this block ends, including when the retry
                    // path below throws.
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                // Dropping first lets the create below normally succeed on its
                                // first try; the 'already exists' path is taken only when this
                                // drop did not remove the query.
                                repository.ExecuteQuery("drop proc AttendeesState_SelectCount");
                            }

                        
                        }
                        catch (Exception ex)
                        {
                            // The branch is empty, so every drop failure is absorbed here whatever
                            // its message, and control always goes on to the create step.
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                    // Create Procedures
                    try
                       {
                        // COUNT([State]) counts only StateAttendees rows whose State is not null,
                        // returned as the single value ToTalRecord; for example, three rows with
                        // one null State give 2.
                        repository.ExecuteQuery(" Create proc AttendeesState_SelectCount as SELECT COUNT([State]) AS ToTalRecord FROM StateAttendees; ");
                    }
                    catch (Exception ex)
                    {
                        // If the create reports that the query already exists, drop it and create
                        // it again. Any other create failure is rethrown.
                        if (ex.Message.ToLower().Contains("already exists"))
                        {
                            // A failure of either statement on this retry is not caught in this
                            // block; it reaches the outer catch, which rethrows it.
                            repository.ExecuteQuery("drop proc AttendeesState_SelectCount");
                                repository.ExecuteQuery(" Create proc AttendeesState_SelectCount as  SELECT COUNT([State]) AS ToTalRecord FROM StateAttendees; ");
                            }
                        else throw;
                    }
                    }
                   
                }
                catch (Exception)
                {

                        // Runs for any failure in the open, the schema lookup or a rethrown create
                        // error; the using block still disposes the connection, and throw; passes
                        // the original exception on unchanged.
                        objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Add Stored Procedure Items_SelectCount
        /// </summary>
        public void ItemsSelectCount()
        {
            // Same lookup, drop, create and retry sequence as AttendeesStateSelectCount, here for
            // Items_SelectCount.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] { null, null, "Items_SelectCount" });
                    objConnection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Items_SelectCount");
                            }


                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                        // Create Procedures
                        try
                        {
                            // All four parameters are declared with defaults. Each text column is
                            // matched by prefix: @SearchText 'Wi' becomes 'Wi%' and matches a
                            // Title of 'Wine tasting'. AND binds tighter than OR, so GroupID IS
                            // NULL is tested only together with a null @SearchText, and a row that
                            // matches any LIKE is counted whatever its GroupID. @Type and
                            // @Category each filter only when they are not null.
                            repository.ExecuteQuery(" Create proc Items_SelectCount as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false; SELECT COUNT([ItemID]) AS ToTalRecord FROM Items WHERE(GroupID is NULL AND[@SearchText] IS NULL OR[Title] LIKE[@SearchText] + '%' OR[DonorFirstName] LIKE[@SearchText] + '%' OR[DonorLastName] LIKE[@SearchText] + '%' OR[Company] LIKE[@SearchText] + '%' OR[Description] LIKE[@SearchText] + '%' ) AND(([@Type] IS NULL OR[Type] = [@Type]) AND([@Category] IS NULL OR[Category] = [@Category])) AND IIF((Len(IIF(IsNull(CatalogueNumber), '', CatalogueNumber)) <= 0), true, false) In(true,[@CatalogIsNull]); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Items_SelectCount");
                                // Same text as the first create. The catalogue test turns a null
                                // or empty CatalogueNumber into true and any other value into
                                // false, then keeps the row if that value is In(true,
                                // @CatalogIsNull). With @CatalogIsNull false, both true and false
                                // pass, so every row is kept; with it true, only rows without a
                                // catalogue number pass.
                                repository.ExecuteQuery(" Create proc Items_SelectCount as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false; SELECT COUNT([ItemID]) AS ToTalRecord FROM Items WHERE(GroupID is NULL AND[@SearchText] IS NULL OR[Title] LIKE[@SearchText] + '%' OR[DonorFirstName] LIKE[@SearchText] + '%' OR[DonorLastName] LIKE[@SearchText] + '%' OR[Company] LIKE[@SearchText] + '%' OR[Description] LIKE[@SearchText] + '%' ) AND(([@Type] IS NULL OR[Type] = [@Type]) AND([@Category] IS NULL OR[Category] = [@Category])) AND IIF((Len(IIF(IsNull(CatalogueNumber), '', CatalogueNumber)) <= 0), true, false) In(true,[@CatalogIsNull]); ");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }
        
        /// <summary>
        /// Add Stored Procedure Bid_SelectAllPaged
        /// </summary>
        public void BidSelectAllPaged()
        {
            // Creates Bid_SelectAllPaged with the same drop-then-create sequence.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] { null, null, "Bid_SelectAllPaged" });
                    objConnection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Bid_SelectAllPaged");
                            }


                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                        // Create Procedures
                        try
                        {
                            // Both joins are inner, so a bid is returned only when its CustomerID
                            // finds a customer and its ItemID finds an item. There is one row per
                            // such bid, with the customer's LastName as BidderName. The outer
                            // SELECT * passes every row of Resultset through unchanged.
                            repository.ExecuteQuery(" Create proc Bid_SelectAllPaged as PARAMETERS [@PageSize] Short, [@PageNumber] Short;SELECT * FROM(SELECT [Bids.BidID] As Id, [Items.ItemID] As ItemId,[Bids.Activity] As Activity,[Items.CatalogueNumber] As CatalogueNumber,[Bids.CustomerID] As CustomerId,[Bids.Price] As Price,[Items.Title] As Title,[Customers.LastName] As BidderName,[Customers.PaddleNumber] As PaddleNumber FROM(Bids INNER JOIN Customers ON Customers.CustomerID = Bids.CustomerID) INNER JOIN Items ON Items.ItemID = Bids.ItemID)  AS Resultset; ");
                        }
                        catch (Exception ex)
                        {
                            // A name clash is the only create failure that is retried; any other
                            // message goes to the outer catch and on to the caller.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Bid_SelectAllPaged");
                                repository.ExecuteQuery(" Create proc Bid_SelectAllPaged as PARAMETERS [@PageSize] Short, [@PageNumber] Short;SELECT * FROM(SELECT [Bids.BidID] As Id, [Items.ItemID] As ItemId,[Bids.Activity] As Activity,[Items.CatalogueNumber] As CatalogueNumber,[Bids.CustomerID] As CustomerId,[Bids.Price] As Price,[Items.Title] As Title,[Customers.LastName] As BidderName,[Customers.PaddleNumber] As PaddleNumber FROM(Bids INNER JOIN Customers ON Customers.CustomerID = Bids.CustomerID) INNER JOIN Items ON Items.ItemID = Bids.ItemID)  AS Resultset; ");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }


        /// <summary>
        /// URL constatnt was being reduced due to an error the field has been changed to Memo to allow more charaters
        /// </summary>
        public void ItemsWebAddressChangeDataType()
        {
            // Unlike the column additions below, any failure here reaches the caller, because the
            // catch only rethrows.
            try
            {
                using (var repository = new Repository(ConnectionString))
                {
                    // Converting the existing column to Memo lifts the Text column length limit,
                    // which is at most 255 characters in Jet.
                    repository.ExecuteQuery("ALTER TABLE Items ALTER COLUMN WebAddress Memo");
                }

            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Alter ItemsTable add more Description columns in items table for new item screen.
        /// </summary>
        public void AddItemTableColumns()
        {
            // Every exception is swallowed here, since the check for 'already' has an empty body.
            // A run on a table that already has these columns returns quietly, and so does any
            // other failure.
            try
            {
                using (var repository = new Repository(ConnectionString))
                {
                    // Adds three Memo columns in one statement. Items_Select,
                    // Items_SelectCatalogueNumber, Items_SelectAllSearchBasket and Items_SelectAll
                    // name Description2 to Description4, so those queries expect these columns to
                    // exist.
                    repository.ExecuteQuery("ALTER TABLE Items Add Description2 Memo ,Description3 Memo ,Description4  Memo ");
                }

            }
            catch (Exception ex)
            {
                if(ex.Message.ToLower().Contains("already")) { }
            }
        }

        /// <summary>
        /// Alters the Items Table to include two new Fields.
        /// GroupID = stores the ItemID of the 'parent item'
        /// BasketItemID = stores the basket the item has been added to
        /// </summary>
        public void ItemsTable()
        {
            // As in AddItemTableColumns, all errors are absorbed, so calling this again does not
            // fail on columns that already exist.
            try
            {
                using (var repository = new Repository(ConnectionString))
                {
                    // GroupID is numeric so it can be compared with ItemID.
                    // Items_SelectAllSearchBasket returns the item whose ItemID is @SearchItems
                    // plus each item whose GroupID equals it, and Items_SelectCatalogueNumber
                    // finds the parent's CatalogueNumber through it.
                    repository.ExecuteQuery("ALTER TABLE Items Add GroupID Number,BasketItemID Memo ");
                }

            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already")) { }
            }
        }
        /// <summary>
        /// Add Stored Procedure Items_Select, joined to the bids and customers tables
        /// </summary>
        public void ItemsSelect()
        {
            // Creates Items_Select, the read of a single item by ItemID, using the same
            // drop-then-create sequence.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] { null, null, "Items_Select" });
                    objConnection.Close();
                    using (Repository repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Items_Select");
                            }


                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                        // Create Procedures
                        try
                        {
                            // The LEFT JOIN keeps the item even when it has no bids, with BidID,
                            // FirstName, LastName and AmountOfBid null. An item with two bids
                            // gives two rows for one @ItemID. The bid subquery is an inner join,
                            // so a bid whose customer row is missing adds no row.
                            repository.ExecuteQuery(" Create proc Items_Select as PARAMETERS [@ItemID] Long;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid, [GroupID], [BasketItemID], [BasketCatID]  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID   WHERE I.[ItemID] = [@ItemID];");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Items_Select");
                                // Same text as the first create; ItemDt comes back as ItemDate and
                                // Price as AmountOfBid, so readers of this query must use those
                                // names.
                                repository.ExecuteQuery(" Create proc Items_Select as PARAMETERS [@ItemID] Long;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid, [GroupID], [BasketItemID],[BasketCatID]  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID   WHERE I.[ItemID] = [@ItemID];");
                            }
                            else throw;
                        }
                    }
                   
                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Adds Company lookup ID and Company. 
        /// </summary>
        public void AddCompanyList()
        {

            // If the table is already present, or the statement fails for any other reason, the
            // exception is swallowed and nothing is reported.
            try
            {
                using (var repository = new Repository(ConnectionString))
                {
                    // AUTOINCREMENT PRIMARY KEY makes the engine assign ID values itself; Company
                    // holds up to 254 characters.
                    repository.ExecuteQuery("CREATE TABLE CompanyList (ID AUTOINCREMENT PRIMARY KEY, Company Text(254))");
                }

            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already")) { }
            }
        }
        /// <summary>
        /// Add Stored Procedure Items_SelectCatalogueNumber, selecting WHERE the catalogue number equals [@CatalogueNumber]
        /// </summary>
        public void ItemsSelectCatelogNumber()
        {
            // Creates Items_SelectCatalogueNumber, which looks items up by catalogue number
            // instead of ItemID.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] { null, null, "Items_SelectCatalogueNumber" });
                    objConnection.Close();
                    using (Repository repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Items_SelectCatalogueNumber");
                            }


                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                        // Create Procedures
                        try
                        {
                            // In the output, GroupID is not the stored link but the parent's
                            // CatalogueNumber, read by a correlated subquery. For example, an item
                            // with GroupID 12 whose parent row (ItemID 12) has catalogue number 40
                            // returns 40. A null GroupID finds no parent and yields null.
                            // @CatalogueNumber is declared Long.
                            repository.ExecuteQuery(" Create proc Items_SelectCatalogueNumber as PARAMETERS [@CatalogueNumber] Long;   SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid,(SELECT CatalogueNumber FROM Items WHERE ItemID = I.GroupID) as GroupID   FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID  WHERE I.[CatalogueNumber] = [@CatalogueNumber]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Items_SelectCatalogueNumber");
                                // Same text as the first create; the bid columns come from the
                                // same LEFT JOIN as Items_Select, so an item with several bids
                                // gives several rows.
                                repository.ExecuteQuery(" Create proc Items_SelectCatalogueNumber as PARAMETERS [@CatalogueNumber] Long;   SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid,(SELECT CatalogueNumber FROM Items WHERE ItemID = I.GroupID) as GroupID  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID  WHERE I.[CatalogueNumber] = [@CatalogueNumber]; ");
                            }
                            else throw;
                        }
                    }
                   
                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Created a select procedure that selects by ID and by group ID
        /// </summary>
        public void ItemsSelectIDBasket()
        {
            // Creates Items_SelectAllIDSearchBasket, which returns only the ID values of an item
            // and of the items grouped under it.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] {null, null, "Items_SelectAllIDSearchBasket"});
                    objConnection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Items_SelectAllIDSearchBasket");
                            }

                        
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                    // Create Procedures
                    try
                       {
                        // With @SearchItems 5, the query returns ID 5 and every item whose GroupID
                        // is 5; In with a single value acts as equality. The LEFT JOIN to bids is
                        // kept, so an item with several bids repeats its ID once per bid.
                        repository.ExecuteQuery(" Create proc Items_SelectAllIDSearchBasket as PARAMETERS [@SearchItems] Long; SELECT I.[ItemID] AS ID FROM Items AS I LEFT JOIN(SELECT B.BidID, B.ItemID, C.FirstName, C.LastName, B.Price FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ((I.GroupID) In ([@SearchItems]) OR (I.ItemID = [@SearchItems]));");
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.ToLower().Contains("already exists"))
                        {
                            repository.ExecuteQuery("drop proc Items_SelectAllIDSearchBasket");
                                repository.ExecuteQuery(" Create proc Items_SelectAllIDSearchBasket as PARAMETERS [@SearchItems] Long; SELECT I.[ItemID] AS ID FROM Items AS I LEFT JOIN(SELECT B.BidID, B.ItemID, C.FirstName, C.LastName, B.Price FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ((I.GroupID) In ([@SearchItems]) OR (I.ItemID = [@SearchItems]));");
                            }
                        else throw;
                    }
                    }
                   
                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Add Stored Procedure Items_SelectAllPagedSearchNewBasket
        /// </summary>
        public void ItemSelectAllPagedSearchNew()
        {
            // Creates Items_SelectAllPagedSearchNewBasket, a query that reads from the saved query
            // Items_SelectAllSearchBasket, which ItemsSelectAllSearchBasket creates.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] {null, null, "Items_SelectAllPagedSearchNewBasket"});
                    objConnection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Items_SelectAllPagedSearchNewBasket");
                            }

                        
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                    // Create Procedures
                    try
                       {
                        // Rows from Items_SelectAllSearchBasket are kept when their ID, converted
                        // with CLng, lies between the CLng values of [@FromID] and [@ToID], both
                        // ends included; for example, bounds 10 and 20 keep IDs 10 through 20.
                        repository.ExecuteQuery(" Create proc Items_SelectAllPagedSearchNewBasket as PARAMETERS [@SearchItems] Long = 0; SELECT * FROM Items_SelectAllSearchBasket WHERE CLng([ID]) Between CLng([@FromID]) And CLng([@ToID]); ");
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.ToLower().Contains("already exists"))
                        {
                            repository.ExecuteQuery("drop proc Items_SelectAllPagedSearchNewBasket");
                                repository.ExecuteQuery(" Create proc Items_SelectAllPagedSearchNewBasket as PARAMETERS [@SearchItems] Long = 0; SELECT * FROM Items_SelectAllSearchBasket WHERE CLng([ID]) Between CLng([@FromID]) And CLng([@ToID]); ");
                            }
                        else throw;
                    }
                    }
                   
                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }

        /// <summary>
        /// Add Stored Procedure Items_SelectAllSearchBasket
        /// </summary>
        public void ItemsSelectAllSearchBasket()
        {
            // Creates Items_SelectAllSearchBasket, the item list with group and basket columns
            // that Items_SelectAllPagedSearchNewBasket reads from.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] { null, null, "Items_SelectAllSearchBasket" });
                    objConnection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Items_SelectAllSearchBasket");
                            }


                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                        // Create Procedures
                        try
                        {
                            // @SearchItems 0 returns every item. Any other value returns the item
                            // with that ItemID and each item whose GroupID equals it; for example,
                            // 7 gives item 7 and its grouped items. Rows are ordered by
                            // CatalogueNumber, highest first.
                            repository.ExecuteQuery(" Create proc Items_SelectAllSearchBasket as PARAMETERS [@SearchItems] Long;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description], [Description2],[Description3], [Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid, I.GroupID, I.BasketItemID, I.BasketCatID, I.GroupCatID   FROM Items AS I LEFT JOIN (SELECT C.PaddleNumber as BidID, B.ItemID,C.FirstName, C.LastName, B.Price   FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ([@SearchItems] = 0 OR ([GroupID] = [@SearchItems] OR I.[ItemID] = [@SearchItems])) ORDER BY CatalogueNumber DESC;");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repository.ExecuteQuery("drop proc Items_SelectAllSearchBasket");
                                // In the bid subquery the customer's PaddleNumber is aliased
                                // BidID, so the BidID column of this query holds a paddle number,
                                // not Bids.BidID as in Items_Select.
                                repository.ExecuteQuery(" Create proc Items_SelectAllSearchBasket as PARAMETERS [@SearchItems] Long;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description], [Description2],[Description3], [Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid, I.GroupID, I.BasketItemID,I.BasketCatID, I.GroupCatID   FROM Items AS I LEFT JOIN (SELECT C.PaddleNumber as BidID, B.ItemID,C.FirstName, C.LastName, B.Price   FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ([@SearchItems] = 0 OR ([GroupID] = [@SearchItems] OR I.[ItemID] = [@SearchItems])) ORDER BY CatalogueNumber DESC;");
                            }
                            else throw;
                        }
                    }

                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }


        /// <summary>
        /// Add Stored Procedure Sponser_SelectAll
        /// </summary>
        public void SponsorSelectAll()
        {
            // The query name Sponser_SelectAll is used exactly as written in the lookup, in the
            // drop and in both creates, so callers must use that name.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] {null, null, "Sponser_SelectAll"});
                    objConnection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Sponser_SelectAll");
                            }

                        
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                    // Create Procedures
                    try
                       {
                        // Returns a Name column of non-empty sponsor names gathered from
                        // Customers.Sponsor and from the Sponsors table, with ID fixed at 0 on
                        // every row. UNION without ALL removes duplicates across both halves, so a
                        // name found in both tables appears once.
                        repository.ExecuteQuery(" Create proc Sponser_SelectAll as SELECT DISTINCT [Sponsor] AS Name, 0 AS ID FROM Customers WHERE [Sponsor] IS NOT NULL AND LEN([Sponsor])>0 UNION SELECT DISTINCT[Sponsor] AS Name, 0 AS ID FROM Sponsors WHERE Sponsors.Sponsor not in (SELECT Sponsor FROM Customers where Customers.Sponsor <> null and Customers.Sponsor <> '') and Sponsors.Sponsor Is Not Null AND Len(Sponsors.Sponsor) > 0; ");
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.ToLower().Contains("already exists"))
                        {
                            repository.ExecuteQuery("drop proc Sponser_SelectAll");
                                repository.ExecuteQuery(" Create proc Sponser_SelectAll as SELECT DISTINCT [Sponsor] AS Name, 0 AS ID FROM Customers WHERE [Sponsor] IS NOT NULL AND LEN([Sponsor])>0 UNION SELECT DISTINCT[Sponsor] AS Name, 0 AS ID FROM Sponsors WHERE Sponsors.Sponsor not in (SELECT Sponsor FROM Customers where Customers.Sponsor <> null and Customers.Sponsor <> '') and Sponsors.Sponsor Is Not Null AND Len(Sponsors.Sponsor) > 0; ");
                            }
                        else throw;
                    }
                    }
                   
                }
                catch (Exception)
                {

                        objConnection.Close();
                    throw;
                }
            }
        }


        /// <summary>
        /// Added new columns to Items Table.
        /// GroupCatID  - Number column for the group catalogue number
        /// BasketCatID - LongText column for the basket numbers
        /// </summary>
        public void ItemsTableCatalogueNo()
        {
            // Errors are swallowed as in the other column additions, so adding columns that
            // already exist raises nothing.
            try
            {
                using (var repository = new Repository(ConnectionString))
                {
                    // GroupCatID and BasketCatID are both returned by Items_SelectAllSearchBasket,
                    // and BasketCatID also by Items_Select.
                    repository.ExecuteQuery("ALTER TABLE Items ADD GroupCatID Number, BasketCatID LongText ");
                }

            }
            catch (Exception ex)
            {
                if (ex.Message.ToLower().Contains("already")) { }
            }

        }



        /// <summary>
        /// Add Stored Procedure Items_SelectAll
        /// </summary>
        public void ItemsSelectAll()
        {
            // Creates Items_SelectAll, the unfiltered item list, with the same drop-then-create
            // sequence.
            using (var objConnection = new OleDbConnection(ConnectionString))
            {
                try
                {
                    objConnection.Open();
                    DataTable objTable = objConnection.GetSchema("Views", new[] {null, null, "Items_SelectAll"});
                    objConnection.Close();
                    using (var repository = new Repository(ConnectionString))
                    {
                        // Alter Procedures
                        try
                        {
                            if (objTable != null)
                            {
                                repository.ExecuteQuery("drop proc Items_SelectAll");
                            }

                        
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))
                            {

                            }
                        }

                    // Create Procedures
                    try
                       {
                        // There are no parameters and no WHERE clause, so every item is returned:
                        // once per bid when it has bids, and once with null bid columns when it
                        // has none. Unlike Items_Select, ItemDt keeps its own name here and the
                        // group and basket columns are not included.
                        repository.ExecuteQuery(" Create proc Items_SelectAll as SELECT I.ItemID AS ID, I.[Title], I.[CatalogueNumber], I.[Value1], I.[DonorFirstName], I.[DonorLastName], I.[Category], I.[Type], I.[Company], I.[Address1], I.[Address2], I.[City], I.[Phone], I.[State], I.[Zip], I.[Description],I.[Description2],I.[Description3],I.[Description4], I.[IfSurcharge], I.[Item1], I.[Item2], I.[Item3], I.[Item4], I.[StartingBid], I.[Increment], I.[LabelChoice], I.[ItemDt], I.[Email], I.[WebAddress], B.[BidID], B.[FirstName], B.[LastName], B.[Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID; ");
                    }
                    catch (Exception ex)
                    {
                        if (ex.Message.ToLower().Contains("already exists"))
                        {
                            repository.ExecuteQuery("drop proc Items_SelectAll");
                                repository.ExecuteQuery(" Create proc Items_SelectAll as SELECT I.ItemID AS ID, I.[Title], I.[CatalogueNumber], I.[Value1], I.[DonorFirstName], I.[DonorLastName], I.[Category], I.[Type], I.[Company], I.[Address1], I.[Address2], I.[City], I.[Phone], I.[State], I.[Zip], I.[Description],I.[Description2],I.[Description3],I.[Description4], I.[IfSurcharge], I.[Item1], I.[Item2], I.[Item3], I.[Item4], I.[StartingBid], I.[Increment], I.[LabelChoice], I.[ItemDt], I.[Email], I.[WebAddress], B.[BidID], B.[FirstName], B.[LastName], B.[Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID; ");
                            }
                        else throw;
                    }
                    }
                   
                }
                catch (Exception)
                {

                        // As in the other query methods, the error reaches the caller after this
                        // close, and the using block still disposes the connection.
                        objConnection.Close();
                    throw;
                }
            }
        }

        #endregion 
}
}
