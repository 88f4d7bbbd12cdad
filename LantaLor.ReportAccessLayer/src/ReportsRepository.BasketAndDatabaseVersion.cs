/*
 * Builds Crystal Reports documents from the OleDb database and maintains the grouping, basket and
 * version data that those reports depend on. Each report method follows the same steps. It wraps a
 * new report in a Result marked successful and loads named tables into a DataSet through a
 * short-lived Repository. It then copies the first Company row into the layout's text objects and
 * binds the DataSet with SetDataSource, and any exception turns the Result into a failure carrying
 * the message. The maintenance methods each open their own Repository and work only on the Company
 * and Items tables and their link tables. IsUpdateNew turns the GroupID and BasketItemID links
 * into catalogue numbers, and UpdateImport turns catalogue numbers back into ItemIDs.
 */
#region Usings

using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using System;
using System.Data;
using CRTextObject = CrystalDecisions.CrystalReports.Engine.TextObject;
using CRFieldObject = CrystalDecisions.CrystalReports.Engine.FieldObject;
#endregion

namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// The Reposotory class which implements all Report generations
    /// </summary>
    public partial class ReportsRepository : IDisposable
    {
        /// <summary>
        /// Gets the invoices paddle number based on NonCheckout.
        /// </summary>
        /// <returns></returns>
        public Result<CrystalDecisions.CrystalReports.Engine.ReportDocument> GetInvoicesPaddleNumberNonCheckout_otherbids1()
        {
            // The Result starts out successful and already holds the report object. Only the outer
            // catch marks it as failed, so a caller receives the report instance even on failure
            // and must check IsSuccessful.
            Result<CrystalDecisions.CrystalReports.Engine.ReportDocument> functionReturnValue = new Result<CrystalDecisions.CrystalReports.Engine.ReportDocument>() { IsSuccessful = true, Data = (CrystalDecisions.CrystalReports.Engine.ReportDocument)new Reports.InvoicesPaddleNumberNonCheckout(), ReasonForFailure = string.Empty };
            try
            {
                // The DataSet lives until after SetDataSource, so every table is bound to the
                // report while it still exists.
                using (DataSet dst = new DataSet())
                {
                    // The Repository is used only for loading data. It is disposed before the
                    // report's text objects are filled, so no query runs after the inner using
                    // block.
                    using (Repository dal = new Repository(this.ConnectionString))
                    {
                        // Loads the company settings under the table name "Company". Only its
                        // first row is read below.
                        dst.Tables.Add(dal.ExecuteQueryReturnDT("Company", " SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Selects non-express customers whose paddle number appears in NonCatalog,
                        // ordered by paddle number. The four amount columns start as currency
                        // zeros so the loops below can overwrite them in place. FullNames gives
                        // Title, LastName, FirstName with FirstName left out when blank, and
                        // FullName gives Title, FirstName, LastName. Trim removes the leading
                        // space when Title is null, so LastName "B" and FirstName "A" give "B A"
                        // and "A B".
                        dst.Tables.Add(dal.ExecuteQueryReturnDT("InvoicesPaddleNumberNonCheckout", @"SELECT CCur(0) AS AmountPaid,CCur(0) AS AmountPaidByCash, CCur(0) AS AmountPaidByCheck, CCur(0) AS AmountPaidByCredit, 
                        IIF((PartnerLastName = LastName) AND (Trim(PartnerFirstName) <> ''), IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName)),IIF(FirstName = '', Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName),Trim(IIF(ISNULL(Title),'', Title) + ' ' + LastName + ' ' + FirstName))) AS FullNames,
                        Trim(IIF(ISNULL(Title),'', Title) + ' ' + FirstName + ' ' + LastName) AS FullName, * FROM Company, Customers WHERE (   (CustomerID IN (SELECT Customers.CustomerID FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber))) AND IfExpress = False ORDER BY PaddleNumber"));


                        // An empty customer list raises an exception that the outer catch turns
                        // into a failed Result with the message "No Invoices Found", so no empty
                        // report is produced.
                        if (dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows.Count <= 0)
                            throw new Exception("No Invoices Found");
                        // For every customer row, the grouped payment totals are read again and
                        // the total whose CustomerID matches is copied into AmountPaid. Customers
                        // with no payments keep the zero from the query. If one CustomerID appears
                        // in several grouped rows because its name or paddle columns differ, the
                        // last row read wins.
                        foreach (DataRow row in dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows)
                        {
                            using (System.Data.OleDb.OleDbDataReader oData = dal.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, 
                        Sum(SumOfAmount) AS SumOfAmounts FROM SumPayments GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oData.Read())
                                {
                                    // A null sum becomes the boxed integer 0, so the column is
                                    // never set to DBNull.
                                    object sum = oData["SumOfAmounts"] == DBNull.Value ? 0 : oData["SumOfAmounts"];
                                    // Both casts unbox to Int32, so CustomerID must be an Int32 in
                                    // the reader and in the row. Any other type throws
                                    // InvalidCastException, which fails the whole report.
                                    int customerID = (int)oData["CustomerID"];
                                    if (customerID == (int)row["CustomerID"])
                                    {
                                        row["AmountPaid"] = sum;
                                    }
                                }
                            }
                        }

                        // Same matching pass as AmountPaid, but only payments whose Method is
                        // 'Cash' are summed, into AmountPaidByCash.
                        foreach (DataRow row in dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows)
                        {
                            using (System.Data.OleDb.OleDbDataReader oData = dal.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, 
                        Sum(SumOfAmount) AS AmountPaidByCash FROM SumPayments Where Method ='Cash' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oData.Read())
                                {
                                    object sum = oData["AmountPaidByCash"] == DBNull.Value ? 0 : oData["AmountPaidByCash"];
                                    int customerID = (int)oData["CustomerID"];
                                    if (customerID == (int)row["CustomerID"])
                                    {
                                        row["AmountPaidByCash"] = sum;
                                    }
                                }
                            }
                        }

                        // Same matching pass restricted to Method 'Check', filling
                        // AmountPaidByCheck. Customers without check payments keep 0.
                        foreach (DataRow row in dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows)
                        {
                            using (System.Data.OleDb.OleDbDataReader oData = dal.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, 
                        Sum(SumOfAmount) AS AmountPaidByCheck FROM SumPayments Where Method ='Check' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oData.Read())
                                {
                                    object sum = oData["AmountPaidByCheck"] == DBNull.Value ? 0 : oData["AmountPaidByCheck"];
                                    int customerID = (int)oData["CustomerID"];
                                    if (customerID == (int)row["CustomerID"])
                                    {
                                        row["AmountPaidByCheck"] = sum;
                                    }
                                }
                            }
                        }

                        // Same matching pass restricted to Method 'Credit Card', filling
                        // AmountPaidByCredit. The method text must match exactly for a payment to
                        // count.
                        foreach (DataRow row in dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows)
                        {
                            using (System.Data.OleDb.OleDbDataReader oData = dal.ExecuteQueryReturnDR(@"SELECT CustomerID, PaddleNumber, LastName, FirstName, MiddleName, 
                        Sum(SumOfAmount) AS AmountPaidByCredit FROM SumPayments Where Method ='Credit Card' GROUP BY CustomerID, PaddleNumber, LastName, FirstName, MiddleName ORDER BY PaddleNumber"))
                            {
                                while (oData.Read())
                                {
                                    object sum = oData["AmountPaidByCredit"] == DBNull.Value ? 0 : oData["AmountPaidByCredit"];
                                    int customerID = (int)oData["CustomerID"];
                                    if (customerID == (int)row["CustomerID"])
                                    {
                                        row["AmountPaidByCredit"] = sum;
                                    }
                                }
                            }
                        }

                        // Invoice lines come from two parts joined by UNION ALL, which matches
                        // columns by position, so both SELECT lists must keep the same order and
                        // count. The first part lists bids on catalogue items by non-catalogue
                        // customers. Tax is Price times Surcharge only when the item's IfSurcharge
                        // is True and Surcharge is set, so Price 100 with Surcharge 0.05 gives Tax
                        // 5 and FullPrice 105. The second part turns each NonCatalog entry into a
                        // line with zero IDs, no tax and Category 'Non-Catalogue'. Its Value is
                        // the Amount of a Receipts row with the same ItemName when that receipt's
                        // InvoiceValue is True, and 0 otherwise.
                        dst.Tables.Add(dal.ExecuteQueryReturnDT("ItemsOnInvoicePaddleNumberNonCheckout", @"(SELECT IIF([IfSurcharge] = True AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [Tax], [Price] + IIF( [IfSurcharge] = True  AND [Surcharge] Is Not Null , [Price] * [Surcharge] , 0)AS [FullPrice], [Company].*, [Bids].*, [Items].[ItemID], [Items].[Title] , [Items].[CatalogueNumber], [Items].[Value1] AS [tmpValue], [Items].[DonorLastName], [Items].[DonorFirstName], [Items].[Category] , [Items].[Type], [Items].[Company], [Items].[Address1], [Items].[Address2], [Items].[City], [Items].[Phone], [Items].[State], [Items].[Zip], [Items].[IfSurcharge], [Items].[LabelChoice], [Items].[Value1] AS [Value] FROM [Company],[Items] INNER JOIN [Bids] ON [Items].[ItemID] = [Bids].[ItemID] WHERE Bids.CustomerID IN (SELECT Customers.CustomerID  FROM Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber ) ) UNION ALL (Select  LeftTable.*,IIF(Receipts.InvoiceValue=True,Receipts.Amount,0) AS [Value] from (SELECT 0 AS Tax, NonCatalog.Amount AS FullPrice,Company.*,  0 AS BidID, 0 AS ItemID, Customers.CustomerID,NonCatalog.Amount AS Price, '' AS Activity, 0 AS ItemID2, NonCatalog.ItemName AS Title, 0 AS CatalogueNumber,Amount AS [tmpValue], '' AS DonorLastName, '' AS DonorFirstName,'Non-Catalogue' AS Category, '' AS Type, '' AS Company, '' AS Address1, '' AS Address2, '' AS City, '' AS Phone,'' AS State, '' AS Zip, False AS IfSurcharge,'' as LabelChoice FROM Company,Customers INNER JOIN NonCatalog ON Customers.PaddleNumber = NonCatalog.PaddleNumber) AS LeftTable LEFT JOIN Receipts ON Receipts.ItemName = LeftTable.Title)"));
                    }

                    // These text objects are looked up by their names in the report layout. They
                    // are written only in the company block below, so without a Company row they
                    // keep the layout's own text.
                    CRTextObject txtEventName = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["EventName"];
                    CRTextObject txtEventDate = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["EventDate"];
                    CRTextObject txtPayableTo = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["CheckPayable"];
                    CRTextObject txtOranizationName = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["OrgName"];
                    CRTextObject txtOranizationAddress = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["OrgAddress"];
                    CRTextObject txtTaxID = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["TaxID"];
                    CRTextObject txttaxstatement = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["TaxDeduction"];
                    // Adjusting the height is best-effort. Any error here, such as a missing field
                    // object or column, is swallowed so that the rest of the report still builds.
                    try
                    {
                        CRFieldObject fldCustomerFullAddress1 = (CRFieldObject)functionReturnValue.Data.ReportDefinition.ReportObjects["FullAddresses1"];
                        if (dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows.Count > 0)
                        {
                            // The qualified name "Customers.Address2" is used because both Company
                            // and Customers supply an Address2 column through the * select. Only
                            // the first customer decides the height for the whole report. A DBNull
                            // value is not null but converts to "", so a null or empty Address2
                            // gives 1165, and any other value gives 1166.
                            if (dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"] == null || dst.Tables["InvoicesPaddleNumberNonCheckout"].Rows[0]["Customers.Address2"].ToString() == "")
                                fldCustomerFullAddress1.Height = 1165;
                            else
                                fldCustomerFullAddress1.Height = 1166;
                        }
                    }
                    catch
                    { }

                    // Collects the company address parts, each with a space in front, so the
                    // result starts with a space. Address1 "A" and City "C" with the other parts
                    // null give " A C".
                    string temp = string.Empty;
                    // fill company data
                    if (dst.Tables["Company"].Rows.Count > 0)
                    {
                        // Only the first Company row is used, even if the table holds more than
                        // one.
                        DataRow rComp = dst.Tables["Company"].Rows[0];

                        // Null event and organization fields become empty text instead of the
                        // layout's placeholder.
                        txtEventName.Text = rComp["EventName"] != DBNull.Value ? rComp["EventName"].ToString() : string.Empty;
                        txtEventDate.Text = rComp["EventDate"] != DBNull.Value ? rComp["EventDate"].ToString() : string.Empty;
                        txtOranizationName.Text = rComp["Organization"] != DBNull.Value ? rComp["Organization"].ToString() : string.Empty;
                        if (rComp["Address1"] != DBNull.Value)
                            temp = temp + " " + rComp["Address1"];
                        if (rComp["Address2"] != DBNull.Value)
                            temp = temp + " " + rComp["Address2"];
                        if (rComp["City"] != DBNull.Value)
                            temp = temp + " " + rComp["City"];
                        if (rComp["State"] != DBNull.Value)
                            temp = temp + " " + rComp["State"];
                        if (rComp["Zip"] != DBNull.Value)
                            temp = temp + " " + rComp["Zip"];
                        if (rComp["Phone"] != DBNull.Value)
                            temp = temp + " " + rComp["Phone"];
                        // TaxID is written only when it is present. Otherwise this text object
                        // keeps whatever text the layout has.
                        if (rComp["TaxID"] != DBNull.Value)
                            txtTaxID.Text = "Tax/Business Number: " + rComp["TaxID"];

                        // Phone is appended to the same line as the postal address, so all of
                        // these parts share one text object.
                        txtOranizationAddress.Text = temp;

                        // Null CheckPayable clears the text. Null TaxStatement still leaves the
                        // "NOTE : " label showing.
                        txtPayableTo.Text = rComp["CheckPayable"] != DBNull.Value ? "Check Payable to: " + rComp["CheckPayable"] : string.Empty;
                        txttaxstatement.Text = rComp["TaxStatement"] != DBNull.Value ? "NOTE : " + rComp["TaxStatement"] : "NOTE : ";

                        ((CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["Text25"]).Text = rComp["SurchargeTitle"].ToString().Length > 0 ? rComp["SurchargeTitle"] + " total:" : string.Empty;
                    }

                    // The three tables are handed to the report under the names they were loaded
                    // with: Company, InvoicesPaddleNumberNonCheckout and
                    // ItemsOnInvoicePaddleNumberNonCheckout.
                    functionReturnValue.Data.SetDataSource(dst);
                }

            }
            catch (Exception ex)
            {
                // Every exception ends up here, including the "No Invoices Found" case and failed
                // casts. Only its message is kept, as ReasonForFailure.
                functionReturnValue.IsSuccessful = false;
                functionReturnValue.ReasonForFailure = ex.Message;
            }
            // The report object is returned in both the success and the failure case.
            return functionReturnValue;
        }

        /// <summary>
        /// Gets the items catalogue number_ basket.
        /// </summary>
        /// <returns></returns>
        public Result<CrystalDecisions.CrystalReports.Engine.ReportDocument> GetItemsCatalogueNumber_Basket()
        {
            // Same Result pattern as the invoice report, using the basket catalogue layout.
            Result<CrystalDecisions.CrystalReports.Engine.ReportDocument> functionReturnValue = new Result<CrystalDecisions.CrystalReports.Engine.ReportDocument>() { IsSuccessful = true, Data = (CrystalDecisions.CrystalReports.Engine.ReportDocument)new Reports.ItemsCatalogueNumber_Basket(), ReasonForFailure = string.Empty };
            try
            {
                using (DataSet dst = new DataSet())
                {
                    using (Repository dal = new Repository(this.ConnectionString))
                    {
                        dst.Tables.Add(dal.ExecuteQueryReturnDT("Company", " SELECT ComanyID, Organization, Address1, Address2, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage FROM Company"));

                        // Picks only items that have BasketCatID, which marks them as basket or
                        // group rows, ordered by catalogue number. BasketCatID is exposed as
                        // Address1, Value1 as Value and WebAddress as DonorFullName. For a group
                        // row, UnGroupItem fills WebAddress with the members' Company values
                        // joined by commas.
                        dst.Tables.Add(dal.ExecuteQueryReturnDT("ItemsCatalogueNumber1", @"SELECT *,BasketCatID as Address1, Items.Value1 As [Value], WebAddress AS DonorFullName FROM Items WHERE BasketCatID is not null ORDER BY CatalogueNumber"));
                    }

                    // When there are no basket items, the exception fails the Result with "No
                    // record(s) found".
                    if (dst.Tables["ItemsCatalogueNumber1"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    // This layout gets only the event name, event date and organization name from
                    // the Company row.
                    CRTextObject txtEventName = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["EventName"];
                    CRTextObject txtEventDate = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["EventDate"];
                    CRTextObject txtOranizationName = (CRTextObject)functionReturnValue.Data.ReportDefinition.ReportObjects["OrgName"];

                    // fill company data
                    if (dst.Tables["Company"].Rows.Count > 0)
                    {
                        DataRow rComp = dst.Tables["Company"].Rows[0];

                        txtEventName.Text = rComp["EventName"] != DBNull.Value ? rComp["EventName"].ToString() : string.Empty;
                        txtEventDate.Text = rComp["EventDate"] != DBNull.Value ? rComp["EventDate"].ToString() : string.Empty;
                        txtOranizationName.Text = rComp["Organization"] != DBNull.Value ? rComp["Organization"].ToString() : string.Empty;
                    }


                    // Binds the Company table and the basket item table, which is named
                    // "ItemsCatalogueNumber1".
                    functionReturnValue.Data.SetDataSource(dst);
                }
            }
            catch (Exception ex)
            {
                // Any failure is reported through the Result and is not thrown to the caller.
                functionReturnValue.IsSuccessful = false;
                functionReturnValue.ReasonForFailure = ex.Message;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Checks if Access file has been updated
        /// </summary>
        public bool CheckIfDBUpdated()
        {
            // Returns true when the Company table is taken to already have UpdateVersion. It also
            // returns true when adding the column fails because it "already exists". It returns
            // false right after adding the column and on any other error, so false alone does not
            // tell a caller which of these happened.
            using (System.Data.OleDb.OleDbConnection con = new System.Data.OleDb.OleDbConnection(this.ConnectionString))
            {
                try
                {
                    // The connection is opened only to read the table schema. It is closed before
                    // Repository opens its own connection for the ALTER.
                    con.Open();
                    DataTable schema = con.GetSchema("Tables", new string[] { null, null, "Company" });
                    con.Close();
                    using (Repository dal = new Repository(this.ConnectionString))
                    {
                        try
                        {
                            if (schema != null && schema.Columns.IndexOf("UpdateVersion") == -1)
                            {
                                // After the column is added it holds no value, and GetDBVersion
                                // reads that as version 0.
                                dal.ExecuteQuery(@" ALTER TABLE Company ADD UpdateVersion Number;  ");
                                return false;
                            }
                            else
                                return true;
                        }
                        catch (Exception ex)
                        {
                            // The message is lower-cased so that the "already exists" test does
                            // not depend on letter case.
                            if (ex.Message.ToLower().Contains("already exists"))
                                return true;
                            else
                                return false;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An "already exists" error counts as success. Any other error closes the
                    // connection and returns false.
                    if (ex.Message.ToLower().Contains("already exists"))
                        return true;
                    con.Close();
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets the Version ID of Access file
        /// </summary>
        public int GetDBVersion()
        {
            // Reads UpdateVersion from the first Company row. A null value and any OleDbException,
            // such as a missing column, both give 0, while other exception types still reach the
            // caller.
            try
            {
                using (Repository dal = new Repository(this.ConnectionString))
                {
                    object returnVal = dal.ExecuteQueryReturnScalar("SELECT TOP 1 UpdateVersion FROM Company;");
                    // The value is converted with the current culture. DBNull is turned into 0
                    // before the conversion, so it never reaches Convert.
                    return returnVal != DBNull.Value ? Convert.ToInt32(returnVal, System.Globalization.CultureInfo.CurrentCulture) : 0;
                }
            }
            catch (System.Data.OleDb.OleDbException Exc)
            {
                string tmpStr = Exc.Message;
                return 0;
            }
        }

        /// <summary>
        /// Updates the Version ID of Access after upgrades will event
        /// </summary>
        public void UpdateDBVersion(int IVersionID)
        {
            // The UPDATE has no WHERE clause, so every Company row gets the new version number.
            try
            {
                using (Repository dal = new Repository(this.ConnectionString))
                {
                    // IVersionID is an int, so joining it into the SQL text always gives a plain
                    // number.
                    dal.ExecuteQuery(" UPDATE Company SET UpdateVersion = " + IVersionID + ";  ");
                }
            }
            catch (System.Data.OleDb.OleDbException Exc)
            {
                // OleDb errors are swallowed. The caller gets no sign that the version was not
                // stored.
                string tmpStr = Exc.Message;
            }
        }

        /// <summary>
        /// Delete the ghost data
        /// </summary>
        public void DeleteGhostData()
        {
            // Removes rows left without their parent, in order: bids without a customer, bids
            // without an item, non-catalogue entries without a paddle number, payments without a
            // customer, and then basket rows. An OleDbException stops the remaining statements,
            // and it is swallowed.
            try
            {
                using (Repository dal = new Repository(this.ConnectionString))
                {
                    dal.ExecuteQuery(@" DELETE FROM Bids WHERE CustomerID NOT IN (SELECT CustomerID FROM Customers);  ");
                    dal.ExecuteQuery(@" DELETE FROM Bids WHERE ItemID NOT IN (SELECT ItemID FROM Items); ");
                    dal.ExecuteQuery(@" DELETE FROM NonCatalog WHERE PaddleNumber NOT IN (SELECT PaddleNumber FROM Customers);  ");
                    dal.ExecuteQuery(@" DELETE FROM Payments WHERE CustomerID NOT IN (SELECT CustomerID FROM Customers);  ");
                    // A basket row, marked by BasketItemID, is kept only while at least one item
                    // still points to it through GroupID. The IS NOT NULL filter matters because
                    // NOT IN against a list that contains NULL matches no rows, which would keep
                    // every basket row.
                    dal.ExecuteQuery(@" DELETE FROM Items WHERE BasketItemID IS NOT NULL AND ItemID NOT IN (SELECT GroupID FROM Items WHERE GroupID IS NOT NULL); ");
                }
            }
            catch (System.Data.OleDb.OleDbException Exc)
            {
                string tmpStr = Exc.Message;
            }
        }

        /// <summary>
        /// Unfroup Item
        /// </summary>
        public bool UnGroupItem(int iItemID)
        {
            // These accumulate the comma lists and the value total that are written back to the
            // group row when more than one member is left after the item leaves.
            int value = 0;
            string basketItemID ="";
            string WebAddress ="";
            string Description ="";
            string BasketCatID = "";
            try
            {
                using (Repository dal = new Repository(this.ConnectionString))
                {
                    //get GroupID
                    object returnVal1 = dal.ExecuteQueryReturnScalar(@"SELECT GroupID FROM Items WHERE ItemID = " + iItemID + ";");
                    // The item's group is read before the item is detached, because the remaining
                    // members are found through this ID. An item with no group gives 0.
                    int iItemID1 = returnVal1 != DBNull.Value ? Convert.ToInt32(returnVal1, System.Globalization.CultureInfo.CurrentCulture) : 0;

                    // Ungroup Item
                    dal.ExecuteQuery(@" UPDATE Items set GroupID = NULL,GroupCatID = NULL WHERE ItemID = " + iItemID + "; ");

                    //get Count for GroupID
                    object returnVal = dal.ExecuteQueryReturnScalar(@"SELECT count(*) FROM Items WHERE GroupID = " + iItemID1 + ";");
                    // Counts the members still left in the group after this item was detached.
                    int icount = returnVal != DBNull.Value ? Convert.ToInt32(returnVal, System.Globalization.CultureInfo.CurrentCulture) : 0;

                    // If exactly one member is left, it is released too, so a group is never left
                    // with a single member. The group row then has no references and is removed by
                    // the DELETE below.
                    if (icount == 1)
                    {
                        dal.ExecuteQuery(@" UPDATE Items set GroupID = NULL, GroupCatID = NULL WHERE GroupID = " + iItemID1 + "; ");
                    }

                    // The DELETE runs before the cleanup of dangling GroupIDs, so items that
                    // pointed to a deleted group row are freed in the next statement.
                    dal.ExecuteQuery(@" DELETE FROM Items WHERE BasketItemID IS NOT NULL AND ItemID NOT IN (SELECT GroupID FROM Items WHERE GroupID IS NOT NULL); ");
                    // Clears any GroupID that points to an ItemID that no longer exists.
                    dal.ExecuteQuery(@" UPDATE Items set GroupID = NULL, GroupCatID = NULL WHERE GroupID NOT IN (SELECT ItemID FROM Items); ");

                    // With two or more members left, the group row's Value1 and its text lists are
                    // rebuilt from the remaining members only.
                    if (icount > 1)
                    {
                        using (DataSet dst = new DataSet())
                        {
                            using (Repository dal1 = new Repository(this.ConnectionString))
                            {
                                // The indexes below depend on this column order: 0 Value1, 1
                                // ItemID, 2 Company, 3 Title, 4 Description, 5 CatalogueNumber.
                                DataTable invoicesDetails = dal.ExecuteQueryReturnDT("invoicesCatalogueNumber", @"SELECT Value1,ItemID,Company,Title,Description,CatalogueNumber FROM Items WHERE GroupID = " + iItemID1);
                                // This throws a plain Exception, which the OleDbException handler
                                // below does not catch, so it reaches the caller.
                                if (invoicesDetails.Rows.Count <= 0)
                                    throw new Exception("No Invoices Found");
                                foreach (DataRow row in invoicesDetails.Rows)
                                {
                                    // Values are summed as whole numbers, so members worth 10 and
                                    // 15 make the group worth 25. Null values are skipped.
                                    if (row.ItemArray[0] != null && row.ItemArray[0] != DBNull.Value)
                                        value = value + Convert.ToInt32(row.ItemArray[0]);

                                    // Builds the member ItemIDs as a comma list. Members 7 and 9
                                    // give "7,9". Empty entries after the first are skipped.
                                    if (basketItemID == "")
                                        basketItemID = row.ItemArray[1].ToString() != null ? row.ItemArray[1].ToString() : "";
                                    else
                                        if (row.ItemArray[1].ToString() != null && row.ItemArray[1].ToString() != "")
                                            basketItemID = basketItemID + "," + row.ItemArray[1].ToString();

                                    // The members' Company values are joined with commas and
                                    // stored in WebAddress. The basket report later shows
                                    // WebAddress as DonorFullName.
                                    if (WebAddress == "")
                                        WebAddress = row.ItemArray[2].ToString() != null ? row.ItemArray[2].ToString() : "";
                                    else
                                        if (row.ItemArray[2].ToString() != null && row.ItemArray[2].ToString() != "")
                                            WebAddress = WebAddress + "," + row.ItemArray[2].ToString();

                                    // Each member adds a "Title:" line followed by its
                                    // description, and members are separated by a blank line.
                                    if (Description == "")
                                        Description = (row.ItemArray[3].ToString() != null ? row.ItemArray[3].ToString() : "") + ":\r\n" + (row.ItemArray[4].ToString() != null ? row.ItemArray[4].ToString() : "");
                                    else
                                        Description = Description + "\r\n\r\n" + (row.ItemArray[3].ToString() != null ? row.ItemArray[3].ToString() : "") + ":\r\n" + (row.ItemArray[4].ToString() != null ? row.ItemArray[4].ToString() : "");

                                    // The members' catalogue numbers are joined into the
                                    // BasketCatID list, which the basket report shows as Address1.
                                    if (BasketCatID == "")
                                        BasketCatID = row.ItemArray[5].ToString() != null ? row.ItemArray[5].ToString() : "";
                                    else
                                        if (row.ItemArray[5].ToString() != null && row.ItemArray[5].ToString() != "")
                                            BasketCatID = BasketCatID + "," + row.ItemArray[5].ToString();
                                }
                            }
                        }
                    
                        // Single quotes are doubled so that the text values stay valid quoted
                        // string literals in the UPDATE.
                        dal.ExecuteQuery(" UPDATE Items set Value1 = " + value + ",BasketItemID='" + basketItemID.Replace("'", "''") + "',WebAddress='" + WebAddress.Replace("'", "''") + "',Description='" + Description.Replace("'", "''") + "',BasketCatID='" + BasketCatID.Replace("'", "''") + "' WHERE ItemID = " + iItemID1 + "; ");
                    }
                    // True is returned after every path that has no OleDb error, including an item
                    // that had no group.
                    return true;
                }
            }
            catch (System.Data.OleDb.OleDbException Exc)
            {
                // Statements that ran before the error are not undone, so the group can be left
                // partly updated.
                string tmpStr = Exc.Message;
                return false;
            }
        }

        /// <summary>
        /// UnGroup  Other Items Without Update Value to Group Item
        /// </summary>
        public bool UnGroupOtherItems(int iItemID)
        {
            // The parameter is the group row's ItemID. Every member is released and the now empty
            // group row is deleted. Unlike UnGroupItem, GroupCatID is not cleared and no totals
            // are rebuilt.
            bool result;
            try
            {
                //iItemID contain ItemId for both GroupItem & Item within it.

                using (Repository oItems = new Repository(ConnectionString))
                {
                    // Ungroup Item
                    string SQLStr1 = " UPDATE Items set GroupID = NULL WHERE GroupID = " + iItemID + "; ";
                    // Detaches every item that belongs to this group in a single statement.
                    oItems.ExecuteQuery(SQLStr1);

                    // delete those Group Items where No Item is UnGrouped
                    SQLStr1 = " DELETE FROM Items WHERE BasketItemID IS NOT NULL AND ItemID NOT IN (SELECT GroupID FROM Items WHERE GroupID IS NOT NULL); ";
                    // With no members left, this group row matches the DELETE, and so does any
                    // other basket row without members.
                    oItems.ExecuteQuery(SQLStr1);

                    // Remove Invalid GroupIDs
                    SQLStr1 = " UPDATE Items set GroupID = NULL WHERE GroupID NOT IN (SELECT ItemID FROM Items); ";
                    // Clears any GroupID that now points to a deleted row.
                    oItems.ExecuteQuery(SQLStr1);
                }
                // The result is true once all three statements have run without an OleDbException.
                result = true;
            }
            catch (System.Data.OleDb.OleDbException Exc)
            {
                string tmpStr = Exc.Message;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Gets the items catalogue number_ basket V1.
        /// </summary>
        /// <param name="CatalogueNum">The catalogue num.</param>
        /// <returns></returns>
        public Result<CrystalDecisions.CrystalReports.Engine.ReportDocument> GetItemsCatalogueNumber_BasketV1(int CatalogueNum)
        {
            // Uses the basket layout again but binds only one table, "ItemsCatalogueNumber1V1". No
            // Company data or text objects are filled.
            Result<CrystalDecisions.CrystalReports.Engine.ReportDocument> functionReturnValue = new Result<CrystalDecisions.CrystalReports.Engine.ReportDocument>() { IsSuccessful = true, Data = (CrystalDecisions.CrystalReports.Engine.ReportDocument)new Reports.ItemsCatalogueNumber_Basket(), ReasonForFailure = string.Empty };
            try
            {
                using (DataSet dst = new DataSet())
                {
                    using (Repository dal = new Repository(this.ConnectionString))
                    {
                        // The parameter is compared with ItemID, so it selects a single item's
                        // catalogue number by its ID.
                        dst.Tables.Add(dal.ExecuteQueryReturnDT("ItemsCatalogueNumber1V1", "SELECT CatalogueNumber FROM Items WHERE ItemID = " + CatalogueNum));
                    }

                    // An unknown ItemID gives no rows, and the Result fails with "No record(s)
                    // found".
                    if (dst.Tables["ItemsCatalogueNumber1V1"].Rows.Count < 1)
                    {
                        throw new Exception("No record(s) found");
                    }

                    // Binds the single-column table to the basket layout.
                    functionReturnValue.Data.SetDataSource(dst);
                }
            }
            catch (Exception ex)
            {
                functionReturnValue.IsSuccessful = false;
                functionReturnValue.ReasonForFailure = ex.Message;
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Fills the catalogue numbers of grouped and basket items
        /// </summary>
        public bool IsUpdateNew(int val)
        {
            // When val is 1, only rows whose catalogue links are still empty are processed. Any
            // other value recomputes the links for every group member and basket row.
            string SBCOD = "";
            try
            {
                using (Repository dal = new Repository(this.ConnectionString))
                {
                    DataTable invoicesDetails;
                    if (val == 1)
                    {
                        // The indexes below follow this order: 0 ItemID, 1 CatalogueNumber, 2
                        // BasketItemID, 3 GroupID, 4 GroupCatID, 5 BasketCatID.
                        invoicesDetails = dal.ExecuteQueryReturnDT("invoicesCatalogueNumber", "SELECT ItemID,CatalogueNumber,BasketItemID,GroupID,GroupCatID,BasketCatID FROM Items WHERE (GroupID Is Not Null and GroupCatID is null) OR (BasketItemID Is Not Null and BasketCatID is null)");
                    }
                    else
                    {
                        invoicesDetails = dal.ExecuteQueryReturnDT("invoicesCatalogueNumber", "SELECT ItemID,CatalogueNumber,BasketItemID,GroupID,GroupCatID,BasketCatID FROM Items WHERE GroupID Is Not Null  OR BasketItemID Is Not Null");
                    }
                    
                    if (invoicesDetails.Rows.Count > 0)
                    {
                        foreach (DataRow row in invoicesDetails.Rows)
                        {
                            // A member gets its group row's CatalogueNumber in GroupCatID, so the
                            // link survives even when ItemIDs change.
                            if (row.ItemArray[3] != null && row.ItemArray[3].ToString() != "")
                            {
                                //find string for select statement 
                                object returnVal = dal.ExecuteQueryReturnScalar(@"SELECT CatalogueNumber FROM Items WHERE ItemID = " + row.ItemArray[3].ToString() + ";");
                                // A null catalogue number is stored as 0.
                                int iCatNumber = returnVal != DBNull.Value ? Convert.ToInt32(returnVal, System.Globalization.CultureInfo.CurrentCulture) : 0;
                                dal.ExecuteQuery(@" UPDATE Items set GroupCatID =" + iCatNumber + " WHERE ItemID = " + row.ItemArray[0] + "; ");
                            }

                            // Each ItemID in BasketItemID is replaced by that item's catalogue
                            // number. Items 7 and 9 with catalogue numbers 101 and 105 give
                            // BasketCatID "101,105".
                            if (row.ItemArray[2] != null && row.ItemArray[2].ToString() != "")
                            {
                                SBCOD = "";
                                string[] arrSBCOD = row.ItemArray[2].ToString().Split(',');
                                if (arrSBCOD.Length > 0)
                                {
                                    // A list whose first entry is empty is skipped and left
                                    // without an update.
                                    if (arrSBCOD[0] != "")
                                    {
                                        for (int i = 0; i < arrSBCOD.Length; i++)
                                        {
                                            int basketItemID;
                                            // Any entry that is not a number, such as the empty
                                            // entry after a trailing comma, makes the method
                                            // return false at once. Updates already made for
                                            // earlier rows stay in place.
                                            if (!int.TryParse(arrSBCOD[i], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out basketItemID))
                                                return false;
                                            object returnVal = dal.ExecuteQueryReturnScalar(@"SELECT CatalogueNumber FROM Items WHERE ItemID = " + basketItemID.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";");
                                            int iCatNumber = returnVal != DBNull.Value ? Convert.ToInt32(returnVal, System.Globalization.CultureInfo.CurrentCulture) : 0;
                                            if (SBCOD == "")
                                                SBCOD = iCatNumber.ToString();
                                            else
                                                if (iCatNumber.ToString() != null)
                                                    SBCOD = SBCOD + "," + iCatNumber.ToString();
                                        }

                                        // The catalogue list is built only from integers, so it is
                                        // written inside quotes without escaping.
                                        dal.ExecuteQuery(" UPDATE Items set BasketCatID ='" + SBCOD + "' WHERE ItemID = " + row.ItemArray[0] + "; ");
                                    }
                                }
                            }
                        }
                    }
                    // True means every row was processed without an OleDb error or a parse
                    // failure.
                    return true;
                }
            }
            catch (System.Data.OleDb.OleDbException Exc)
            {
                string tmpStr = Exc.Message;
                return false;
            }
        }

        /// <summary>
        /// Does the reverse of IsUpdateNew. It rebuilds GroupID and BasketItemID from the stored
        /// catalogue numbers by looking up the item that now carries each catalogue number.
        /// </summary>
        public bool UpdateImport()
        {
            string SBID = "";
            try
            {
                using (Repository dal = new Repository(this.ConnectionString))
                {
                    DataTable invoicesDetails;
                    // The column order matches IsUpdateNew, so index 4 is GroupCatID and index 5
                    // is BasketCatID.
                    invoicesDetails = dal.ExecuteQueryReturnDT("invoicesCatalogueNumber", "SELECT ItemID,CatalogueNumber,BasketItemID,GroupID,GroupCatID,BasketCatID FROM Items WHERE GroupCatID Is Not Null  OR BasketCatID Is Not Null");

                    if (invoicesDetails.Rows.Count > 0)
                    {
                        foreach (DataRow row in invoicesDetails.Rows)
                        {
                            if (row.ItemArray[4] != null && row.ItemArray[4].ToString() != "")
                            {
                                //find string for select statement 
                                int groupCatNumber;
                                // A GroupCatID that is not an integer stops the method with false,
                                // and rows already processed stay updated.
                                if (!int.TryParse(row.ItemArray[4].ToString(), System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out groupCatNumber))
                                    return false;
                                object returnVal = dal.ExecuteQueryReturnScalar(@"SELECT ItemID FROM Items WHERE CatalogueNumber = " + groupCatNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";");
                                // When the looked-up value is null, GroupID is set to 0.
                                int iItemID = returnVal != DBNull.Value ? Convert.ToInt32(returnVal, System.Globalization.CultureInfo.CurrentCulture) : 0;
                                // The member is pointed at the item whose catalogue number equals
                                // GroupCatID.
                                dal.ExecuteQuery(@" UPDATE Items set GroupID =" + iItemID + " WHERE ItemID = " + row.ItemArray[0] + "; ");
                            }

                            if (row.ItemArray[5] != null && row.ItemArray[5].ToString() != "")
                            {
                                SBID = "";
                                // Each catalogue number in BasketCatID is mapped back to an
                                // ItemID, so "101,105" becomes "7,9" when those items carry
                                // catalogue numbers 101 and 105.
                                string[] arrSBCOD = row.ItemArray[5].ToString().Split(',');
                                if (arrSBCOD.Length > 0)
                                {
                                    if (arrSBCOD[0] != "")
                                    {
                                        for (int i = 0; i < arrSBCOD.Length; i++)
                                        {
                                            int basketCatNumber;
                                            // A non-numeric entry, including an empty entry from a
                                            // trailing comma, makes the method return false.
                                            if (!int.TryParse(arrSBCOD[i], System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out basketCatNumber))
                                                return false;
                                            object returnVal = dal.ExecuteQueryReturnScalar(@"SELECT ItemID FROM Items WHERE CatalogueNumber = " + basketCatNumber.ToString(System.Globalization.CultureInfo.InvariantCulture) + ";");
                                            int iItemID = returnVal != DBNull.Value ? Convert.ToInt32(returnVal, System.Globalization.CultureInfo.CurrentCulture) : 0;
                                            if (SBID == "")
                                                SBID = iItemID.ToString();
                                            else
                                                if (iItemID.ToString() != null)
                                                    SBID = SBID + "," + iItemID.ToString();
                                        }

                                        // The rebuilt ID list holds only integers, so it is
                                        // written inside quotes without escaping.
                                        dal.ExecuteQuery(" UPDATE Items set BasketItemID ='" + SBID + "' WHERE ItemID = " + row.ItemArray[0] + "; ");
                                    }
                                }
                            }
                        }
                    }
                    // True means all linked rows were rewritten without an OleDb error or a parse
                    // failure.
                    return true;
                }
            }
            catch (System.Data.OleDb.OleDbException Exc)
            {
                string tmpStr = Exc.Message;
                // An OleDb failure returns false, and updates made before it are not undone.
                return false;
            }
        }
    }
}
