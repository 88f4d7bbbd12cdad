/*
 * Installs saved Access queries into the database behind ConnectionString so that other code can
 * call them by name for item search, item insert and update, customer search and per-bidder
 * payment totals. Most methods follow one pattern: a short-lived OleDbConnection asks the schema
 * for a view with the query's name, and then a Repository drops the query and creates it again
 * from SQL text. If the create reports "already exists", the drop and create are run a second
 * time. The paged search query reads from Items_SelectAllSearchV1, so that query has to be
 * installed before the paged query is used. SumPayments_winning differs: it creates its query only
 * when the lookup finds none, and it swallows every error from that create.
 */
using System;
using System.Data;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Installs or refreshes the saved query Items_SelectAllSearch. The old query is dropped
        /// and the new one created, so its SQL always matches the text below. Any exception from
        /// the drop is caught; a create error other than "already exists" is rethrown.
        /// </summary>
        public void ItemsSelectAllSearch()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    // The third restriction filters the Views collection by the query's name. The
                    // result is used only to decide whether to issue the drop.
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "Items_SelectAllSearch" });
                    // Closed before the Repository starts work, so this connection is not held
                    // open during the drop and create.
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            // The test is on null and not on Rows.Count, so the drop is issued
                            // whenever GetSchema returned a table, whether or not the query was
                            // found. If the query is absent, the drop throws, and the catch below
                            // takes that up so the create still runs.
                            if (procedures != null)
                                repo.ExecuteQuery("drop proc Items_SelectAllSearch");
                        }
                        catch (Exception ex)
                        {
                            // Nothing is rethrown here. A drop that fails while the query still
                            // exists therefore shows up next as the create's "already exists"
                            // error, which the retry below handles.
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }

                        // The query takes four optional parameters. A Null @SearchText turns off
                        // the text filter; otherwise each listed column is tested with LIKE
                        // '%text%', so "oak" matches a Title of "Old Oak Chest". A Null @Type or
                        // @Category turns off that exact-match filter. The LEFT JOIN to bids
                        // joined with customers gives one row per bid on an item, and one row with
                        // Null bidder columns for an item with no bids, so ID can repeat. Rows are
                        // ordered by CatalogueNumber, descending.
                        try
                        {
                            // The last filter turns CatalogueNumber into a flag. Null or 0 becomes
                            // an empty string of length 0, which gives true; a number such as 42
                            // gives Len 2 and so false. The flag must be in (true,
                            // @CatalogIsNull). With the default false, both values are accepted
                            // and every item passes. With true, only items without a catalogue
                            // number remain. Here BidID is the bidder's PaddleNumber, not
                            // Bids.BidID as in the V1 and catalogue-number queries.
                            repo.ExecuteQuery(" Create proc Items_SelectAllSearch as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT C.PaddleNumber as BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ( [@SearchText] IS NULL OR [Title] LIKE  '%' + [@SearchText] + '%' OR [DonorFirstName] LIKE  '%' + [@SearchText] + '%' OR [DonorLastName] LIKE  '%' + [@SearchText] + '%'  OR [Company] LIKE  '%' + [@SearchText] + '%'  OR [Description] LIKE  '%' + [@SearchText] + '%' OR [CatalogueNumber] LIKE  '%' + [@SearchText] + '%' OR [Value1] LIKE  '%' + [@SearchText] + '%' OR [Description] LIKE  '%' + [@SearchText] + '%' OR [Category] LIKE  '%' + [@SearchText] + '%' ) AND (([@Type] IS NULL OR [Type] = [@Type]) AND ([@Category] IS NULL OR [Category] = [@Category])) AND IIF((Len(IIF(IsNull(CatalogueNumber) OR CatalogueNumber=0,'',CatalogueNumber))<=0),true,false) In (true,[@CatalogIsNull])  ORDER BY CatalogueNumber DESC; ");
                        }
                        catch (Exception ex)
                        {
                            // This runs only when the create hit "already exists", for example
                            // when the drop above failed for another reason. The query is dropped
                            // once more and created again. If this second attempt throws, the
                            // outer catch rethrows it. Any other create error is rethrown.
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repo.ExecuteQuery("drop proc Items_SelectAllSearch");
                                // This text must stay identical to the create above; otherwise a
                                // retry would install a different query from a normal run.
                                repo.ExecuteQuery(" Create proc Items_SelectAllSearch as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT C.PaddleNumber as BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ( [@SearchText] IS NULL OR [Title] LIKE  '%' + [@SearchText] + '%' OR [DonorFirstName] LIKE  '%' + [@SearchText] + '%' OR [DonorLastName] LIKE  '%' + [@SearchText] + '%'  OR [Company] LIKE  '%' + [@SearchText] + '%'  OR [Description] LIKE  '%' + [@SearchText] + '%' OR [CatalogueNumber] LIKE  '%' + [@SearchText] + '%' OR [Value1] LIKE  '%' + [@SearchText] + '%' OR [Description] LIKE  '%' + [@SearchText] + '%' OR [Category] LIKE  '%' + [@SearchText] + '%' ) AND (([@Type] IS NULL OR [Type] = [@Type]) AND ([@Category] IS NULL OR [Category] = [@Category])) AND IIF((Len(IIF(IsNull(CatalogueNumber) OR CatalogueNumber=0,'',CatalogueNumber))<=0),true,false) In (true,[@CatalogIsNull])  ORDER BY CatalogueNumber DESC; ");
                            }
                            else throw;
                        }
                    }
                }
                catch (Exception)
                {
                    // This Close covers a failure between Open and the explicit Close above; the
                    // using block would also dispose the connection. The bare throw rethrows the
                    // original exception with its stack trace.
                    conn.Close();
                    throw;
                }
            }
        }
        /// <summary>
        /// Installs Items_SelectCatalogNumber with the same check, drop, create and retry steps as
        /// ItemsSelectAllSearch. The query returns one item's rows by exact catalogue number.
        /// </summary>
        public void ItemsSelectCatelogNumberV1()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "Items_SelectCatalogNumber" });
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (procedures != null)
                                repo.ExecuteQuery("drop proc Items_SelectCatalogNumber");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }

                        try
                        {
                            // @CatalogueNumber is a Long with no default, so the caller must
                            // supply it; a Null value equals nothing and returns no rows. The
                            // columns match Items_SelectAllSearch, but BidID here is Bids.BidID.
                            // An item with three bids gives three rows, and an item with no bids
                            // gives one row with Null bid columns.
                            repo.ExecuteQuery(" Create proc Items_SelectCatalogNumber as PARAMETERS [@CatalogueNumber] Long;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID  WHERE I.[CatalogueNumber] = [@CatalogueNumber]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repo.ExecuteQuery("drop proc Items_SelectCatalogNumber");
                                // Must match the create text above, as in the other retries.
                                repo.ExecuteQuery(" Create proc Items_SelectCatalogNumber as PARAMETERS [@CatalogueNumber] Long;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], [Description],[Description2],[Description3],[Description4], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID  WHERE I.[CatalogueNumber] = [@CatalogueNumber]; ");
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
        /// Installs Items_Update, using the same drop, create and retry steps as the other methods.
        /// </summary>
        public void ItemsUpdate()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "Items_Update" });
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (procedures != null)
                                repo.ExecuteQuery("drop proc Items_Update");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }

                        try
                        {
                            // Every parameter defaults to NULL, and the UPDATE assigns every
                            // listed column, so any value the caller leaves out is written as Null
                            // rather than kept. The row is chosen by @ItemID; a Null @ItemID
                            // matches nothing, and no row changes. BasketItemID, GroupID,
                            // BasketCatID and GroupCatID are not in the SET list, so the values
                            // Items_Insert stores there are kept through an update.
                            repo.ExecuteQuery(" Create proc Items_Update as PARAMETERS [@Title] Text ( 10 ) = NULL, [@CatalogueNumber] Long = NULL, [@Value1] Currency = NULL, [@DonorFirstName] Text ( 30 ) = NULL, [@DonorLastName] Text ( 30 ) = NULL, [@Category] Text ( 30 ) = NULL, [@Type] Text ( 30 ) = NULL, [@Company] Text ( 30 ) = NULL, [@Address1] Text ( 500 ) = NULL, [@Address2] Text ( 30 ) = NULL, [@City] Text ( 30 ) = NULL, [@Phone] Text ( 30 ) = NULL, [@State] Text ( 30 ) = NULL, [@Zip] Text ( 30 ) = NULL, [@Description] Memo = NULL, [@IfSurcharge] Bit = NULL, [@Item1] Text ( 30 ) = NULL, [@Item2] Text ( 30 ) = NULL, [@Item3] Text ( 30 ) = NULL, [@Item4] Text ( 30 ) = NULL, [@StartingBid] Currency = NULL, [@Increment] Currency = NULL, [@LabelChoice] Text ( 30 ) = NULL, [@ItemDt] DateTime = NULL, [@Email] Text ( 30 ) = NULL, [@WebAddress] Text ( 30 ) = NULL, [@ItemID] Long = NULL,[@Description2] Memo = NULL,[@Description3] Memo = NULL,[@Description4] Memo = NULL;  UPDATE Items SET Title = [@Title], CatalogueNumber = [@CatalogueNumber], Value1 = [@Value1], DonorFirstName = [@DonorFirstName], DonorLastName = [@DonorLastName], Category = [@Category], Type = [@Type], Company = [@Company], Address1 = [@Address1], Address2 = [@Address2], City = [@City], Phone = [@Phone], State = [@State], Zip = [@Zip], Description = [@Description], IfSurcharge = [@IfSurcharge], Item1 = [@Item1], Item2 = [@Item2], Item3 = [@Item3], Item4 = [@Item4], StartingBid = [@StartingBid], Increment = [@Increment], LabelChoice = [@LabelChoice], ItemDt = [@ItemDt], Email = [@Email], WebAddress = [@WebAddress], Description2 = [@Description2], Description3 = [@Description3], Description4 = [@Description4]  WHERE [ItemID] = [@ItemID]; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repo.ExecuteQuery("drop proc Items_Update");
                                // Must match the create text above.
                                repo.ExecuteQuery(" Create proc Items_Update as PARAMETERS [@Title] Text ( 10 ) = NULL, [@CatalogueNumber] Long = NULL, [@Value1] Currency = NULL, [@DonorFirstName] Text ( 30 ) = NULL, [@DonorLastName] Text ( 30 ) = NULL, [@Category] Text ( 30 ) = NULL, [@Type] Text ( 30 ) = NULL, [@Company] Text ( 30 ) = NULL, [@Address1] Text ( 500 ) = NULL, [@Address2] Text ( 30 ) = NULL, [@City] Text ( 30 ) = NULL, [@Phone] Text ( 30 ) = NULL, [@State] Text ( 30 ) = NULL, [@Zip] Text ( 30 ) = NULL, [@Description] Memo = NULL, [@IfSurcharge] Bit = NULL, [@Item1] Text ( 30 ) = NULL, [@Item2] Text ( 30 ) = NULL, [@Item3] Text ( 30 ) = NULL, [@Item4] Text ( 30 ) = NULL, [@StartingBid] Currency = NULL, [@Increment] Currency = NULL, [@LabelChoice] Text ( 30 ) = NULL, [@ItemDt] DateTime = NULL, [@Email] Text ( 30 ) = NULL, [@WebAddress] Text ( 30 ) = NULL, [@ItemID] Long = NULL,[@Description2] Memo = NULL,[@Description3] Memo = NULL,[@Description4] Memo = NULL;  UPDATE Items SET Title = [@Title], CatalogueNumber = [@CatalogueNumber], Value1 = [@Value1], DonorFirstName = [@DonorFirstName], DonorLastName = [@DonorLastName], Category = [@Category], Type = [@Type], Company = [@Company], Address1 = [@Address1], Address2 = [@Address2], City = [@City], Phone = [@Phone], State = [@State], Zip = [@Zip], Description = [@Description], IfSurcharge = [@IfSurcharge], Item1 = [@Item1], Item2 = [@Item2], Item3 = [@Item3], Item4 = [@Item4], StartingBid = [@StartingBid], Increment = [@Increment], LabelChoice = [@LabelChoice], ItemDt = [@ItemDt], Email = [@Email], WebAddress = [@WebAddress], Description2 = [@Description2], Description3 = [@Description3], Description4 = [@Description4]  WHERE [ItemID] = [@ItemID]; ");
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
        /// Installs Items_Insert, using the same drop, create and retry steps as the other methods.
        /// </summary>
        public void ItemsInsert()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "Items_Insert" });
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (procedures != null)
                                repo.ExecuteQuery("drop proc Items_Insert");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }

                        try
                        {
                            // The column list and the VALUES list each have 33 entries in the same
                            // order, and they must stay paired when a column is added. ItemID is
                            // not listed, so the new row gets whatever the Items table supplies
                            // for it. A parameter the caller omits is inserted as Null.
                            repo.ExecuteQuery(" Create proc Items_Insert as PARAMETERS [@Title] Text ( 10 ) = NULL, [@CatalogueNumber] Long = NULL, [@Value1] Currency = NULL, [@DonorFirstName] Text ( 30 ) = NULL, [@DonorLastName] Text ( 30 ) = NULL, [@Category] Text ( 30 ) = NULL, [@Type] Text ( 30 ) = NULL, [@Company] Text ( 30 ) = NULL, [@Address1] Text ( 500 ) = NULL, [@Address2] Text ( 30 ) = NULL, [@City] Text ( 30 ) = NULL, [@Phone] Text ( 30 ) = NULL, [@State] Text ( 30 ) = NULL, [@Zip] Text ( 30 ) = NULL, [@Description] Memo = NULL, [@IfSurcharge] Bit = NULL, [@Item1] Text ( 30 ) = NULL, [@Item2] Text ( 30 ) = NULL, [@Item3] Text ( 30 ) = NULL, [@Item4] Text ( 30 ) = NULL, [@StartingBid] Currency = NULL, [@Increment] Currency = NULL, [@LabelChoice] Text ( 30 ) = NULL, [@ItemDt] DateTime = NULL, [@Email] Text ( 30 ) = NULL, [@WebAddress] Text ( 30 ) = NULL,[@Description2] Memo = NULL,[@Description3] Memo = NULL,[@Description4] Memo = NULL,[@BasketItemID] Text ( 100 ) = NULL,[@GroupID] Long = NULL,[@BasketCatID] Text ( 100 ) = NULL,[@GroupCatID] Long = NULL;  INSERT INTO Items ( Title, CatalogueNumber, Value1, DonorFirstName, DonorLastName, Category, Type, Company, Address1, Address2, City, Phone, State, Zip, Description, IfSurcharge, Item1, Item2, Item3, Item4, StartingBid, Increment, LabelChoice, ItemDt, Email, WebAddress,Description2,Description3,Description4,BasketItemID,GroupID,BasketCatID,GroupCatID )  VALUES ([@Title], [@CatalogueNumber], [@Value1], [@DonorFirstName], [@DonorLastName], [@Category], [@Type], [@Company], [@Address1], [@Address2], [@City], [@Phone], [@State], [@Zip], [@Description], [@IfSurcharge], [@Item1], [@Item2], [@Item3], [@Item4], [@StartingBid], [@Increment], [@LabelChoice], [@ItemDt], [@Email], [@WebAddress], [@Description2], [@Description3], [@Description4],[@BasketItemID],[@GroupID],[@BasketCatID],[@GroupCatID]); ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repo.ExecuteQuery("drop proc Items_Insert");
                                // Must match the create text above.
                                repo.ExecuteQuery(" Create proc Items_Insert as PARAMETERS [@Title] Text ( 10 ) = NULL, [@CatalogueNumber] Long = NULL, [@Value1] Currency = NULL, [@DonorFirstName] Text ( 30 ) = NULL, [@DonorLastName] Text ( 30 ) = NULL, [@Category] Text ( 30 ) = NULL, [@Type] Text ( 30 ) = NULL, [@Company] Text ( 30 ) = NULL, [@Address1] Text ( 500 ) = NULL, [@Address2] Text ( 30 ) = NULL, [@City] Text ( 30 ) = NULL, [@Phone] Text ( 30 ) = NULL, [@State] Text ( 30 ) = NULL, [@Zip] Text ( 30 ) = NULL, [@Description] Memo = NULL, [@IfSurcharge] Bit = NULL, [@Item1] Text ( 30 ) = NULL, [@Item2] Text ( 30 ) = NULL, [@Item3] Text ( 30 ) = NULL, [@Item4] Text ( 30 ) = NULL, [@StartingBid] Currency = NULL, [@Increment] Currency = NULL, [@LabelChoice] Text ( 30 ) = NULL, [@ItemDt] DateTime = NULL, [@Email] Text ( 30 ) = NULL, [@WebAddress] Text ( 30 ) = NULL,[@Description2] Memo = NULL,[@Description3] Memo = NULL,[@Description4] Memo = NULL,[@BasketItemID] Text ( 100 ) = NULL,[@GroupID] Long = NULL,[@BasketCatID] Text ( 100 ) = NULL,[@GroupCatID] Long = NULL;  INSERT INTO Items ( Title, CatalogueNumber, Value1, DonorFirstName, DonorLastName, Category, Type, Company, Address1, Address2, City, Phone, State, Zip, Description, IfSurcharge, Item1, Item2, Item3, Item4, StartingBid, Increment, LabelChoice, ItemDt, Email, WebAddress,Description2,Description3,Description4,BasketItemID,GroupID,BasketCatID,GroupCatID )  VALUES ([@Title], [@CatalogueNumber], [@Value1], [@DonorFirstName], [@DonorLastName], [@Category], [@Type], [@Company], [@Address1], [@Address2], [@City], [@Phone], [@State], [@Zip], [@Description], [@IfSurcharge], [@Item1], [@Item2], [@Item3], [@Item4], [@StartingBid], [@Increment], [@LabelChoice], [@ItemDt], [@Email], [@WebAddress], [@Description2], [@Description3], [@Description4],[@BasketItemID],[@GroupID],[@BasketCatID],[@GroupCatID]); ");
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
        /// Installs Items_SelectAllSearchV1, which Items_SelectAllPagedSearchNewV1 reads from.
        /// </summary>
        public void ItemsSelectAllSearchV1()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "Items_SelectAllSearchV1" });
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (procedures != null)
                                repo.ExecuteQuery("drop proc Items_SelectAllSearchV1");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }

                        try
                        {
                            // Same filters, join and catalogue flag as Items_SelectAllSearch, but
                            // the output is renamed: Value1 becomes Value, and Description through
                            // Description4 become BidSheetDescription, CertificateDescription,
                            // DisplayDescription and OtherDescription. BidID is Bids.BidID. The
                            // WHERE clause still tests the source column names. Renaming output
                            // here also changes what the paged query returns, since that query
                            // selects * from this one.
                            repo.ExecuteQuery(" Create proc Items_SelectAllSearchV1 as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1] as [Value], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], Description as [BidSheetDescription], Description2 as [CertificateDescription],Description3 as [DisplayDescription], Description4 as [OtherDescription], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ( [@SearchText] IS NULL OR [Title] LIKE  '%' + [@SearchText] + '%' OR [DonorFirstName] LIKE  '%' + [@SearchText] + '%' OR [DonorLastName] LIKE  '%' + [@SearchText] + '%'  OR [Company] LIKE  '%' + [@SearchText] + '%'  OR [Description] LIKE  '%' + [@SearchText] + '%' OR [CatalogueNumber] LIKE  '%' + [@SearchText] + '%' OR [Value1] LIKE  '%' + [@SearchText] + '%' OR [Description] LIKE  '%' + [@SearchText] + '%' OR [Category] LIKE  '%' + [@SearchText] + '%' ) AND (([@Type] IS NULL OR [Type] = [@Type]) AND ([@Category] IS NULL OR [Category] = [@Category])) AND IIF((Len(IIF(IsNull(CatalogueNumber) OR CatalogueNumber=0,'',CatalogueNumber))<=0),true,false) In (true,[@CatalogIsNull])  ORDER BY CatalogueNumber DESC; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repo.ExecuteQuery("drop proc Items_SelectAllSearchV1");
                                repo.ExecuteQuery(" Create proc Items_SelectAllSearchV1 as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false;  SELECT I.[ItemID] AS ID, [Title], [CatalogueNumber], [Value1] as [Value], [DonorFirstName], [DonorLastName], [Category], [Type], [Company], [Address1], [Address2], [City], [Phone], [State], [Zip], Description as [BidSheetDescription], Description2 as [CertificateDescription],Description3 as [DisplayDescription], Description4 as [OtherDescription], [IfSurcharge], [Item1], [Item2], [Item3], [Item4], [StartingBid], [Increment], [LabelChoice], [ItemDt] AS ItemDate, [Email], [WebAddress], [BidID], [FirstName], [LastName], [Price] AS AmountOfBid  FROM Items AS I LEFT JOIN (SELECT B.BidID, B.ItemID,C.FirstName, C.LastName, B.Price  FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID)  AS B ON I.ItemID = B.ItemID WHERE ( [@SearchText] IS NULL OR [Title] LIKE  '%' + [@SearchText] + '%' OR [DonorFirstName] LIKE  '%' + [@SearchText] + '%' OR [DonorLastName] LIKE  '%' + [@SearchText] + '%'  OR [Company] LIKE  '%' + [@SearchText] + '%'  OR [Description] LIKE  '%' + [@SearchText] + '%' OR [CatalogueNumber] LIKE  '%' + [@SearchText] + '%' OR [Value1] LIKE  '%' + [@SearchText] + '%' OR [Description] LIKE  '%' + [@SearchText] + '%' OR [Category] LIKE  '%' + [@SearchText] + '%' ) AND (([@Type] IS NULL OR [Type] = [@Type]) AND ([@Category] IS NULL OR [Category] = [@Category])) AND IIF((Len(IIF(IsNull(CatalogueNumber) OR CatalogueNumber=0,'',CatalogueNumber))<=0),true,false) In (true,[@CatalogIsNull])  ORDER BY CatalogueNumber DESC; ");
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
        /// Installs Items_SelectAllPagedSearchNewV1, which narrows the V1 search to a range of item
        /// IDs.
        /// </summary>
        public void Items_SelectAllPagedSearchNewV1()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "Items_SelectAllPagedSearchNewV1" });
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (procedures != null)
                                repo.ExecuteQuery("drop proc Items_SelectAllPagedSearchNewV1");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }

                        try
                        {
                            // Selects * from the saved query Items_SelectAllSearchV1, so that
                            // query must exist when this one runs, and its columns pass through
                            // unchanged. A row is kept when ID, converted with CLng, lies between
                            // @FromID and @ToID inclusive; for example, From 10 and To 20 keep IDs
                            // 10 through 20. Because the source gives one row per bid, the range
                            // can return several rows for one item.
                            repo.ExecuteQuery(" Create proc Items_SelectAllPagedSearchNewV1 as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false;  SELECT *  FROM Items_SelectAllSearchV1 WHERE CLng([ID]) Between CLng([@FromID]) And CLng([@ToID]);  ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repo.ExecuteQuery("drop proc Items_SelectAllPagedSearchNewV1");
                                repo.ExecuteQuery(" Create proc Items_SelectAllPagedSearchNewV1 as PARAMETERS [@SearchText] Text ( 100 ) = NULL, [@Type] Text ( 255 ) = NULL, [@Category] Text ( 255 ) = NULL, [@CatalogIsNull] Bit = false;  SELECT *  FROM Items_SelectAllSearchV1 WHERE CLng([ID]) Between CLng([@FromID]) And CLng([@ToID]);  ");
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
        /// Installs Customers_SelectAllSearch, using the same drop, create and retry steps as the
        /// item methods.
        /// </summary>
        public void CustomersSelectAll()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "Customers_SelectAllSearch" });
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            if (procedures != null)
                                repo.ExecuteQuery("drop proc Customers_SelectAllSearch");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }

                        try
                        {
                            // Returns every Customers column, plus CustomerID again as ID. A Null
                            // @SearchText returns all customers; otherwise the text is matched as
                            // a substring of the names, partner names, email and paddle number.
                            // The paddle number is turned to text with Null replaced by 0, so "12"
                            // matches paddles 12, 112 and 120, and "0" also matches customers with
                            // no paddle. Rows are ordered by PaddleNumber, descending.
                            repo.ExecuteQuery(" Create proc Customers_SelectAllSearch as PARAMETERS  [@SearchText]  Text ( 100 ) = NULL;  SELECT [CustomerID] AS ID,* FROM Customers   WHERE ( [@SearchText] IS NULL  OR [FirstName] LIKE '%' +  [@SearchText] + '%'  OR [LastName] LIKE '%' +  [@SearchText] + '%'   OR [MiddleName] LIKE '%' +  [@SearchText] + '%' OR CStr(IIF(IsNull([PaddleNumber]),0,[PaddleNumber])) LIKE '%' +  [@SearchText] + '%'  OR [PartnerFirstName] LIKE '%' +  [@SearchText] + '%'  OR [PartnerLastName] LIKE '%' +  [@SearchText] + '%'   OR [PartnerMiddleName] LIKE '%' +  [@SearchText] + '%'   OR [Email] LIKE '%' +  [@SearchText] + '%'  ) ORDER BY PaddleNumber DESC; ");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("already exists"))
                            {
                                repo.ExecuteQuery("drop proc Customers_SelectAllSearch");
                                // Must match the create text above.
                                repo.ExecuteQuery(" Create proc Customers_SelectAllSearch as PARAMETERS  [@SearchText]  Text ( 100 ) = NULL;  SELECT [CustomerID] AS ID,* FROM Customers   WHERE ( [@SearchText] IS NULL  OR [FirstName] LIKE '%' +  [@SearchText] + '%'  OR [LastName] LIKE '%' +  [@SearchText] + '%'   OR [MiddleName] LIKE '%' +  [@SearchText] + '%' OR CStr(IIF(IsNull([PaddleNumber]),0,[PaddleNumber])) LIKE '%' +  [@SearchText] + '%'  OR [PartnerFirstName] LIKE '%' +  [@SearchText] + '%'  OR [PartnerLastName] LIKE '%' +  [@SearchText] + '%'   OR [PartnerMiddleName] LIKE '%' +  [@SearchText] + '%'   OR [Email] LIKE '%' +  [@SearchText] + '%'  ) ORDER BY PaddleNumber DESC; ");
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
        /// Installs SumPayment_winning only when the lookup finds no such view. Unlike the other
        /// methods, it never drops, so an existing query keeps its old SQL even if the text below
        /// changes. The inner catch absorbs every exception from the create, whatever its message,
        /// so create failures never reach the caller. Only errors outside that try, such as from
        /// Open or GetSchema, are rethrown by the outer catch.
        /// </summary>
        public void SumPayments_winning()
        {
            using (var conn = new OleDbConnection(ConnectionString))
            {
                try
                {
                    conn.Open();
                    // The name looked up here is SumPayment_winning, the same name the create
                    // below uses.
                    DataTable procedures = conn.GetSchema("Views", new[] { null, null, "SumPayment_winning" });
                    conn.Close();

                    using (var repo = new Repository(ConnectionString))
                    {
                        try
                        {
                            // Here the test checks Rows.Count, because GetSchema returns an empty
                            // table rather than null when the view is not found. The IN test on
                            // Bids limits the result to customers with at least one bid. The LEFT
                            // JOIN keeps winners with no payments, giving them a Null SumOfAmount
                            // and a Null Method. Grouping by Method gives one row per bidder per
                            // payment method, so a bidder who paid by cash and card gets two rows.
                            if (procedures == null || procedures.Rows.Count == 0)
                                repo.ExecuteQuery(" Create proc SumPayment_winning as SELECT Customers.CustomerID, Customers.PaddleNumber, Customers.LastName, Customers.FirstName, Customers.MiddleName, Sum(Payments.Amount) AS SumOfAmount, Payments.Method AS Method  FROM Customers LEFT JOIN Payments ON Customers.CustomerID = Payments.CustomerID WHERE Customers.CustomerID IN (SELECT CustomerID FROM Bids) GROUP BY Customers.CustomerID, Customers.PaddleNumber, Customers.LastName, Customers.FirstName, Customers.MiddleName, Payments.Method  ORDER BY Customers.PaddleNumber;");
                        }
                        catch (Exception ex)
                        {
                            if (ex.Message.ToLower().Contains("cannot find table or constraint"))      { }
                        }
                    }
                }
                catch (Exception)
                {
                    // Reached only by errors outside the inner try, since that try's catch
                    // swallows all create failures.
                    conn.Close();
                    throw;
                }
            }
        }
    }
}
