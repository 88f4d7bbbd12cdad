/*
 * Builds Crystal Reports documents for an event's attendee, sponsor, classification, auction and
 * bidder listings from an OLE DB database reached through the connection string given to the
 * constructor. Each public report method follows the same path: create its report object, open a
 * Repository, load a Company table plus one to three query tables into a DataSet, and copy the
 * first Company row's event name, event date and organization into the report's EventName,
 * EventDate and OrgName text objects. It then binds the DataSet as the report's data source.
 * Exceptions are caught and turned into a Result with IsSuccessful false and the exception
 * message, so callers check the flag rather than catching. GetTaxAmount computes the surcharge
 * total that is written into the auction summary query as a literal.
 */
using LantaLor.BusinessObjects;
using LantaLor.ReportAccessLayer.Reports;
using System;
using System.Data;
using CrystalDecisions.CrystalReports.Engine;
using System.Globalization;
using System.Data.OleDb;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.ReportAccessLayer
{
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Only stores the connection string and opens nothing, so each report call builds its own
        /// Repository from it and no connection outlives a call.
        /// </summary>
        public ReportsRepository(string connectionString)
        {
            ConnectionString = connectionString;
            Disposed = false;
        }
        /// <summary>
        /// Read by every method to create a Repository; set once in the constructor.
        /// </summary>
        private string ConnectionString { get; set; }
        /// <summary>
        /// Flag used only by Dispose to make repeated calls do nothing.
        /// </summary>
        private bool Disposed { get; set; }

        /// <summary>
        /// Holds no connection or report of its own, so disposing only marks the instance. A second
        /// call returns at once, and GC.SuppressFinalize runs only on the first.
        /// </summary>
        public void Dispose()
        {
            if (Disposed) return;
            Disposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Loads the distinct attendee classifications and every customer with a built full name,
        /// so the report can list attendees under each classification heading. Returns the report
        /// with IsSuccessful false and the exception text if any query, cast or binding step
        /// throws.
        /// </summary>
        public Result<ReportDocument> GetAttendeesClassificationList()
        {
            // The report object exists before the try, so even a failed call hands back a
            // ReportDocument; only the flag and ReasonForFailure tell the caller it has no data
            // bound.
            var result = new Result<ReportDocument>
                             {
                                 IsSuccessful = true,
                                 Data = new AttendeesClassificationList(),
                                 ReasonForFailure = String.Empty
                             };
            try
            {
                // The DataSet collects every table the report will bind to; the text objects are
                // filled only after all queries have run.
                using (var ds = new DataSet())
                {
                    // The repository is scoped to the queries alone; the tables are already in the
                    // DataSet when it is disposed, so the later steps work without it.
                    using (var repository = new Repository(ConnectionString))
                    {
                        // The first argument is the table name that the ds.Tables["Company"]
                        // lookups below use, so the two must stay identical.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // DISTINCT with IS NOT NULL and LEN>0 drops both null and empty
                        // classifications, so no blank heading group appears; "Gold" stored on ten
                        // customers yields one row.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeeClassifications",
                                                                      "SELECT DISTINCT Classification FROM Customers WHERE [Classification] IS NOT NULL AND LEN([Classification])>0;"));
                        // In Access SQL a + with a Null operand gives Null, so a Null LastName or
                        // FirstName leaves FullNames Null; the IIf guards only MiddleName.
                        // LastName Smith, FirstName Ann, MiddleName Null gives "Smith, Ann " with
                        // a trailing space.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeesOfClassification",
                                                                      "SELECT *, LastName+', '+FirstName+' '+IIf(MiddleName Is Null,'', MiddleName) AS FullNames FROM Customers"));
                    }
                    // Each cast throws if the named object is not a TextObject; the catch then
                    // records the message and the report comes back unbound.
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    // Only the first Company row is read; with no rows the three text objects keep
                    // the text they were designed with, and the report still gets its data source.
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        // DBNull is tested before ToString so a null column shows as an empty
                        // string instead of whatever DBNull would render.
                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    // Binding happens last, after the text objects are set, so one call fills both
                    // the header text and the report's tables.
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                // Any exception type lands here; Data still holds the report object, so callers
                // must check IsSuccessful before showing it.
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Same flow as GetAttendeesClassificationList, but the tables carry a 2 suffix, the name
        /// column is aliased FullName, and all bids are loaded too, so the report can show each
        /// attendee's bids under their classification.
        /// </summary>
        public Result<ReportDocument> GetAttendeesClassificationResults()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new AttendeesClassificationResults(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // The same distinct, non-empty classification filter as the list report,
                        // loaded under this report's own table name.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeeClassifications2",
                                                                      "SELECT DISTINCT Classification FROM Customers WHERE [Classification] IS NOT NULL AND LEN([Classification])>0"));
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeesOfClassification2",
                                                                      "SELECT *, LastName+', '+FirstName+' '+IIf(MiddleName Is Null,'', MiddleName) AS FullName FROM Customers"));
                        // Every bid row is loaded with no filter; pairing bids with customers is
                        // left to the report itself.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("BidsOfCustomer",
                                                                   "SELECT * FROM Bids"));
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Lists every customer ordered by last name. Unlike the classification reports, an empty
        /// Customers table becomes a failure result with the message "No record(s) found" instead
        /// of an empty report.
        /// </summary>
        public Result<ReportDocument> GetAttendeesLastName()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new AttendeesLastName(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // Access & treats Null as an empty string, so this name survives a Null
                        // LastName: the IIf then puts a space instead of ", ". LastName Null,
                        // FirstName Ann, MiddleName Null gives " Ann "; LastName Smith gives
                        // "Smith, Ann ".
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeesLastName",
                                                                      "SELECT *, (LastName & (IIF (IsNull(LastName),' ',', ')) & FirstName & ' ' + IIf(IsNull(MiddleName),'', MiddleName)) AS FullName FROM Customers ORDER BY LastName"));
                    }
                    // Thrown inside the try on purpose, so the catch turns it into IsSuccessful
                    // false with this text as ReasonForFailure.
                    if (ds.Tables["AttendeesLastName"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }

                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Lists every customer with a FullName column, highest paddle number first; an empty
        /// Customers table still produces a successful, empty report.
        /// </summary>
        public Result<ReportDocument> GetAttendeesPaddleNumber()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new AttendeesPaddleNumber(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // DESC puts paddle 250 before 12; FullName uses + concatenation, so a Null
                        // FirstName or LastName leaves it Null.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeesPaddleNumber",
                                                                      "SELECT *, LastName+', '+FirstName+' '+IIf(MiddleName Is Null,'', MiddleName) AS FullName FROM Customers ORDER BY PaddleNumber desc"));
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Sponsor counterpart of GetAttendeesClassificationList: distinct non-empty sponsor levels
        /// plus all customers with FullNames, so attendees can be grouped by sponsor level.
        /// </summary>
        public Result<ReportDocument> GetAttendeesSponsorList()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new AttendeesSponsorList(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // Null and zero-length sponsors are dropped, so every row here is a real
                        // sponsor level.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeeSponsorLevels",
                                                                      "SELECT DISTINCT Sponsor FROM Customers WHERE [Sponsor] IS NOT NULL AND LEN([Sponsor])>0"));
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeesOfSponsorLevel",
                                                                      "SELECT *, LastName+', '+FirstName+' '+IIf(MiddleName Is Null,'', MiddleName) AS FullNames FROM Customers"));
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Sponsor counterpart of GetAttendeesClassificationResults: sponsor levels, customers and
        /// all bids, with table names suffixed 2.
        /// </summary>
        public Result<ReportDocument> GetAttendeesSponsorResults()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new AttendeesSponsorResults(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeeSponsorLevels2",
                                                                      "SELECT DISTINCT Sponsor FROM Customers WHERE [Sponsor] IS NOT NULL AND LEN([Sponsor])>0"));
                        // Lists the columns explicitly and builds FullNames from the partner
                        // instead of the middle name: LastName Smith, FirstName Ann,
                        // PartnerLastName Jones gives "Smith, Ann & Jones", and a Null partner
                        // gives "Smith, Ann". The " & " inside quotes is literal text, not the
                        // Access operator.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeesOfSponsorLevel2",
                                                                      "SELECT CustomerID, LastName, FirstName, MiddleName, Title, PartnerLastName, PartnerFirstName, PartnerMiddleName, PartnerTitle, PaddleNumber, TableNumber, Classification, Sponsor, IfExpress, Address1, Address2, City, Phone, State, Zip, Payment, Attendee1, Attendee2, Attendee3, Email, Company, LastName + ', ' + FirstName + IIf(PartnerLastName Is Null, '', ' & ' + PartnerLastName) AS FullNames FROM Customers"));
                        // All bids again, under this report's own table name.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("BidsOfCustomer2",
                                                                   "SELECT * FROM Bids"));
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Lists customers ordered by table number; an empty Customers table still yields a
        /// successful, empty report.
        /// </summary>
        public Result<ReportDocument> GetAttendeesTableNumber()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new AttendeesTableNumber(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // Val sorts numerically, so "9" precedes "10" rather than following it as
                        // in text order. A Null TableNumber becomes 0 and sorts first, and Val
                        // reads only leading digits, so "12A" sorts as 12.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AttendeesTableNumber",
                                                                "SELECT *,LastName+', '+FirstName+' '+IIf(MiddleName Is Null,'', MiddleName) AS FullName FROM Customers ORDER BY Val(IIf(isnull(Customers.TableNumber), 0, Customers.TableNumber)) ASC"));
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Returns the surcharge total on surcharged bids as a plain double. Its Result wrapper
        /// never leaves the method, so a caught OleDbException returns 0 exactly as having no
        /// surcharged bids does.
        /// </summary>
        public double GetTaxAmount()
        {
            var taxResult = new Result<double>
            {
                Data = 0,
                IsSuccessful = true,
                ReasonForFailure = string.Empty
            };
            try
            {
                using (var repository = new Repository(ConnectionString))
                {
                    // Company is listed with a comma, which cross-joins it, so each joined bid row
                    // is multiplied by the Surcharge of every Company row. A 200 bid with
                    // Surcharge 0.05 adds 10, and only rows with IfSurcharge True count.
                    var scalarValue = repository.ExecuteQueryReturnScalar(
                        "SELECT sum(Price*Surcharge) AS Tax FROM Company, (Items INNER JOIN Bids ON Items.ItemID=Bids.ItemID) INNER JOIN Customers ON Customers.CustomerID=Bids.CustomerID WHERE IfSurcharge=True;");
                    taxResult.Data = scalarValue != DBNull.Value
                                         ? Convert.ToDouble(scalarValue, CultureInfo.CurrentCulture)
                                         : 0.00;
                }
            }
            catch (OleDbException exception)
            {
                // Only OleDbException is caught here; any other exception leaves the method, and
                // when called from GetAuctionSummaryReport it is caught by that method's handler.
                taxResult.Data = 0;
                taxResult.IsSuccessful = false;
                taxResult.ReasonForFailure = exception.Message;
            }
            // The caller receives just the number; IsSuccessful and ReasonForFailure set above are
            // not passed on.
            return taxResult.Data;
        }
        
        /// <summary>
        /// Produces one subtotal per item type from catalog bids, one per NonCatalog item name, and
        /// a Taxes/Surcharge line. The tax is computed by GetTaxAmount before the summary query
        /// runs.
        /// </summary>
        public Result<ReportDocument> GetAuctionSummaryReport()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new AuctionSummaryReport(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // GetTaxAmount runs while this string is built and creates its own
                        // Repository while the outer one is still in scope. InvariantCulture
                        // always writes a '.' decimal point, so 16.5 becomes the SQL literal 16.5
                        // even where the current culture would write 16,5. The tax SELECT yields
                        // one row per Company row, and plain UNION collapses those identical rows
                        // into one.
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("AuctionSummary",
                                                                "SELECT Type, SUM(Price) AS SubTotal FROM Items INNER JOIN Bids ON Bids.ItemID=Items.ItemID GROUP BY Type UNION SELECT ItemName AS [Type], SUM(Amount) as SubTotal FROM NonCatalog GROUP BY ItemName UNION SELECT 'Taxes/Surcharge' AS [Type] ,  " + GetTaxAmount().ToString(CultureInfo.InvariantCulture) + "  as SubTotal FROM Company "));
                    }
                    // The Taxes/Surcharge part supplies a row whenever Company has one, so this
                    // fires only when there are no bids, no NonCatalog rows and no Company row.
                    if (ds.Tables["AuctionSummary"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }

        /// <summary>
        /// Totals what each bidder owes across catalog bids and NonCatalog entries, one row per
        /// paddle number. An empty result becomes a failure result with "No record(s) found".
        /// </summary>
        public Result<ReportDocument> GetBidderSummaryReport()
        {
            var result = new Result<ReportDocument>
            {
                IsSuccessful = true,
                Data = new BidderSummaryReport(),
                ReasonForFailure = String.Empty
            };
            try
            {
                using (var ds = new DataSet())
                {
                    using (var repository = new Repository(ConnectionString))
                    {
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("Company",
                                                                      "SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));
                        // The inner query sums each customer's bids and separately their
                        // NonCatalog amounts, matched on PaddleNumber, and the outer query adds
                        // the two. Bids of 300 and a NonCatalog entry of 50 give 350. UNION ALL
                        // keeps both rows even when the amounts are equal; plain UNION would merge
                        // a 50 and a 50 into one row and yield 50. Customers with neither bids nor
                        // NonCatalog rows drop out through the inner joins, and FullName is
                        // "Smith, Ann".
                        ds.Tables.Add(repository.ExecuteQueryReturnDT("BidderSummary",
                                                                   "SELECT abc.CustomerID, abc.FullName, abc.PaddleNumber, SUM(abc.AmountPaid) AS AmountPaid " +
                                                               "FROM (SELECT Customers.CustomerID, Customers.LastName + '' +', ' + Customers.FirstName AS FullName, Customers.PaddleNumber, SUM(Bids.Price) AS AmountPaid FROM Customers INNER JOIN Bids ON Customers.CustomerID = Bids.CustomerID GROUP BY Customers.PaddleNumber, Customers.CustomerID, Customers.LastName, Customers.FirstName " +
                                                               "UNION ALL " +
                                                               "SELECT Customers.CustomerID, Customers.LastName + '' +', ' + Customers.FirstName AS FullName, Customers.PaddleNumber, SUM(NonCatalog.Amount) AS AmountPaid " +
                                                               "FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber " +
                                                               "GROUP BY Customers.PaddleNumber, Customers.CustomerID, Customers.LastName, Customers.FirstName " +
                                                               ") abc GROUP BY abc.PaddleNumber, abc.CustomerID, abc.fullname ORDER BY abc.PaddleNumber"));

                    }
                    // No row means no customer has any bid or NonCatalog amount.
                    if (ds.Tables["BidderSummary"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }
                    var textObject = (TextObject)result.Data.ReportDefinition.ReportObjects["EventName"];
                    var textObject1 = (TextObject)result.Data.ReportDefinition.ReportObjects["EventDate"];
                    var textObject2 = (TextObject)result.Data.ReportDefinition.ReportObjects["OrgName"];
                    if (ds.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow myDataRow;
                        myDataRow = ds.Tables["Company"].Rows[0];

                        textObject.Text = myDataRow["EventName"] != DBNull.Value ? myDataRow["EventName"].ToString() : string.Empty;
                        textObject1.Text = myDataRow["EventDate"] != DBNull.Value ? myDataRow["EventDate"].ToString() : string.Empty;
                        textObject2.Text = myDataRow["Organization"] != DBNull.Value ? myDataRow["Organization"].ToString() : string.Empty;
                    }
                    result.Data.SetDataSource(ds);
                }
            }
            catch (Exception ex)
            {
                result.IsSuccessful = false;
                result.ReasonForFailure = ex.Message;
            }
            return result;
        }
    }
}
