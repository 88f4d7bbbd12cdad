/*
 * Installs the saved Access parameter query Items_SelectAllSearch through a ReportsRepository
 * method. A short-lived OleDbConnection reads the "Views" schema and is closed. A Repository built
 * from the same connection string then drops the query and creates it again, with a second
 * drop-and-create in the catch when the create reports "already exists". The query returns item
 * columns left-joined to each bid and its bidder. Its aliases (ID, ItemDate, AmountOfBid, BidID)
 * match names Item.Create looks up, so its rows can be mapped into Item objects.
 */
using System.Data;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.BusinessObjects;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : System.IDisposable
    {

        /// <summary>
        /// Recreates the saved query Items_SelectAllSearch in the Access database: drop it if
        /// present, then create it again from the text below. Errors from the drop step are
        /// swallowed. A create error other than "already exists" reaches the caller, as do failures
        /// outside those steps, such as opening the connection or reading the schema. Running it twice leaves the same
        /// query in place, so it can be called on every start.
        /// </summary>
        public void Items_SelectAllSearchNew()
        {
            // This connection is used only to read the schema. The query itself is dropped and
            // created through Repository, which is given the same connection string.
            using (OleDbConnection connection = new OleDbConnection(ConnectionString))
            {
                // Any failure here closes the connection and is rethrown unchanged, so callers see
                // the provider's own exception.
                try
                {
                    // For the OleDb "Views" collection the third restriction is the table name, so
                    // the schema lookup is narrowed to this one query. The two leading nulls leave
                    // catalog and schema unrestricted.
                    string[] restrictions = { null, null, "Items_SelectAllSearch" };

                    // GetSchema needs an open connection.
                    connection.Open();
                    // GetSchema returns a DataTable even when nothing matches. A missing query
                    // gives an empty table, not null, so the check below passes either way. The
                    // drop is therefore always attempted, and a missing query is handled by the
                    // catch.
                    DataTable structure = connection.GetSchema("Views", restrictions);
                    // The schema connection is closed before Repository runs its statements, so
                    // this method holds only one open connection at a time against the database
                    // file.
                    connection.Close();

                    // Repository is disposed at the end of this block whether the drop and create
                    // succeed or not.
                    using (Repository repo = new Repository(ConnectionString))
                    {
                        #region Drop
                        // Any exception from the drop is ignored, not only "cannot find table or
                        // constraint", because the if body is empty and nothing is rethrown.
                        // Execution always continues to the create step.
                        try
                        {
                            // This only tests that a table came back, not that it has rows, so it
                            // is true on every successful call.
                            if (structure != null)
                            {
                                // This drop must run before the create below. Otherwise the create
                                // fails with "already exists" and goes through the fallback path
                                // instead.
                                repo.ExecuteQuery("drop proc Items_SelectAllSearch");
                            }
                        }
                        catch (System.Exception exc)
                        {
                            // cannot find table or constraint
                            if (
                                    exc.Message.ToLower().Contains
                                        ("cannot find table or constraint"))
                            {
                            }
                        }
                        #endregion
                        #region Create
                        // Create the query. If it still exists, the catch drops it and creates it
                        // again. Any other error is rethrown.
                        try
                        {
                            // Each OR branch covers one combination of which of @SearchText, @Type
                            // and @Category are null. Text is matched with Like and % wildcards
                            // against title, donor names, company, description, category,
                            // catalogue number and Value1. Type and Category must match exactly.
                            // The IIf expression is True when an item has no catalogue number
                            // (null or 0). "In(True,[@CatalogIsNull])" always keeps such items,
                            // and keeps numbered items only when @CatalogIsNull is False. Example:
                            // CatalogueNumber 0 gives '' and Len 0, so the item is kept. 125 gives
                            // Len 3 and False. Rows come out by CatalogueNumber descending.
                            repo.ExecuteQuery(@" Create proc Items_SelectAllSearch 
as 
	PARAMETERS
		[@SearchText] Text ( 255 ), 
		[@Type] Text ( 255 ), 
		[@Category] Text ( 255 ), 
		[@CatalogIsNull] Bit; 
	SELECT I.ItemID AS ID, I.[Title], I.[CatalogueNumber], I.[Value1], I.[DonorFirstName], I.[DonorLastName], I.[Category], I.[Type], 
		I.[Company], I.[Address1], I.[Address2], I.[City], I.[Phone], I.[State], I.[Zip], I.[Description], I.[Description2], I.[Description3], 
		I.[Description4], I.[IfSurcharge], I.[Item1], I.[Item2], I.[Item3], I.[Item4], I.[StartingBid], I.[Increment], I.[LabelChoice], 
		I.[ItemDt] AS ItemDate, I.[Email], I.[WebAddress], B.[BidID], B.[FirstName], B.[LastName], B.[Price] AS AmountOfBid, I.[GroupID], I.[BasketItemID], 
		I.[BasketCatID], I.[GroupCatID] FROM Items AS I
	LEFT JOIN(SELECT C.PaddleNumber as BidID, B.ItemID, C.FirstName, C.LastName, B.Price 
	FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID) 
	AS B ON I.ItemID = B.ItemID WHERE(([@SearchText]) Is Null) AND(([@Type]) Is Null) AND(([@Category]) Is Null) 
	AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0)
	, True, False)) In(True,[@CatalogIsNull])) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) 
	AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) 
	<= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND(([@Type])
	Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber]))
    <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%')
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Company]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%')
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND(([@SearchText]) Is Null)
    AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0),
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND((I.[Company]) Like '%' +[@SearchText] + '%') AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND((I.[Description]) Like '%' +[@SearchText] + '%') AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type])
    AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0),
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND((I.[Description]) Like '%' +[@SearchText] + '%')
     AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0)
     , True, False)) In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) AND(([@Category]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), 
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) 
    AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0),
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND(([@SearchText]) Is Null) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0,  '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Company]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category])
    AND(([@Type]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Description]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) AND(([@SearchText]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category])
    AND((I.[Type]) =[@Type])  AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber]))
    <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((I.[Company]) Like '%' +[@SearchText] + '%') AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False)) 
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) AND((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0,  '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category])
    AND((I.[Type]) =[@Type]) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0)
    , True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((I.[Description]) Like '%' +[@SearchText] + '%') AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False)) 
    In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) =[@Category] And(I.[Category]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) =[@Category]  And(I.[Category]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False)) 
    In(True,[@CatalogIsNull]))) ORDER BY I.CatalogueNumber DESC; ");
                        }
                        catch (System.Exception exc)
                        {
                            //if the stored procedure was already created we need 
                            //to drop it and create it again...
                            if (exc.Message.ToLower().Contains("already exists"))
                            {
                                // This path is reached only when the create above reported
                                // "already exists". The drop here is not guarded, so a failure
                                // here propagates to the outer catch.
                                repo.ExecuteQuery("drop proc Items_SelectAllSearch");
                                // This text must stay identical to the create statement above.
                                // Otherwise the query's shape depends on which path ran. Any
                                // change to columns, parameters or filters has to be made in both
                                // places.
                                repo.ExecuteQuery(@" Create proc Items_SelectAllSearch 
as 
	PARAMETERS
		[@SearchText] Text ( 255 ), 
		[@Type] Text ( 255 ), 
		[@Category] Text ( 255 ), 
		[@CatalogIsNull] Bit; 
	SELECT I.ItemID AS ID, I.[Title], I.[CatalogueNumber], I.[Value1], I.[DonorFirstName], I.[DonorLastName], I.[Category], I.[Type], 
		I.[Company], I.[Address1], I.[Address2], I.[City], I.[Phone], I.[State], I.[Zip], I.[Description], I.[Description2], I.[Description3], 
		I.[Description4], I.[IfSurcharge], I.[Item1], I.[Item2], I.[Item3], I.[Item4], I.[StartingBid], I.[Increment], I.[LabelChoice], 
		I.[ItemDt] AS ItemDate, I.[Email], I.[WebAddress], B.[BidID], B.[FirstName], B.[LastName], B.[Price] AS AmountOfBid, I.[GroupID], I.[BasketItemID],
		I.[BasketCatID],I.[GroupCatID] FROM Items AS I
	LEFT JOIN(SELECT C.PaddleNumber as BidID, B.ItemID, C.FirstName, C.LastName, B.Price 
	FROM Bids AS B INNER JOIN Customers AS C ON B.CustomerID = C.CustomerID) 
	AS B ON I.ItemID = B.ItemID WHERE(([@SearchText]) Is Null) AND(([@Type]) Is Null) AND(([@Category]) Is Null) 
	AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0)
	, True, False)) In(True,[@CatalogIsNull])) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) 
	AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) 
	<= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND(([@Type])
	Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber]))
    <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%')
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Company]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%')
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',
    [CatalogueNumber])) <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND(([@SearchText]) Is Null)
    AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0),
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND((I.[Company]) Like '%' +[@SearchText] + '%') AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND((I.[Description]) Like '%' +[@SearchText] + '%') AND(([@Category]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND(([@Category]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type])
    AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0),
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Type]) =[@Type]) AND((I.[Description]) Like '%' +[@SearchText] + '%')
     AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0)
     , True, False)) In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) AND(([@Category]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), 
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) 
    AND(([@Category]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0),
    True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND(([@SearchText]) Is Null) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0,  '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null)
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Company]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND(([@Type]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category])
    AND(([@Type]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Description]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) AND(([@SearchText]) Is Null) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Title]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorFirstName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[DonorLastName]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category])
    AND((I.[Type]) =[@Type])  AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber]))
    <= 0), True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((I.[Company]) Like '%' +[@SearchText] + '%') AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False)) 
    In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) AND((I.[Description]) Like '%' +[@SearchText] + '%') 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[CatalogueNumber]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0,  '',[CatalogueNumber])) <= 0), True, False))
    In(True,[@CatalogIsNull]))) OR(((I.[Value1]) Like '%' +[@SearchText] + '%') AND((I.[Category]) =[@Category])
    AND((I.[Type]) =[@Type]) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0)
    , True, False)) In(True,[@CatalogIsNull]))) OR(((I.[Category]) =[@Category]) AND((I.[Type]) =[@Type]) 
    AND((I.[Description]) Like '%' +[@SearchText] + '%') AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False)) 
    In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) =[@Category] And(I.[Category]) Like '%' +[@SearchText] + '%') AND(([@Type]) Is Null) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False))In(True,[@CatalogIsNull]))) 
	OR(((I.[Category]) =[@Category]  And(I.[Category]) Like '%' +[@SearchText] + '%') AND((I.[Type]) =[@Type]) AND((IIf((Len(IIf(IsNull([CatalogueNumber]) Or[CatalogueNumber] = 0, '',[CatalogueNumber])) <= 0), True, False)) 
    In(True,[@CatalogIsNull]))) ORDER BY I.CatalogueNumber DESC; ");
                            }
                            else throw;

                        }
                        #endregion
                    }
                }
                catch (System.Exception)
                {
                    // Dispose from the using block would also close the connection. It is closed
                    // here explicitly before the exception is rethrown with its original stack
                    // trace.
                    connection.Close();
                    // Everything that escapes reaches this rethrow, the Repository being already
                    // disposed by then. That includes a non-"already exists" create error rethrown
                    // by the inner catch, and any failure of the unguarded fallback drop or
                    // create.
                    throw;
                }
            }



        }


    }
}
