/*
 * Builds a fresh Access database for each test from the example schema and sample evening. It runs
 * ReportsRepository's Crystal report queries on it and checks both the DataSet bound to each
 * report and named text objects in the report definition. Several tests first change the database
 * with SampleEvent.Execute, such as removing a partner's name, a customer or the ListCharges
 * query, to reach a particular case. NewEvent is also used by ExportTests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using LantaLor.BusinessObjects;
using LantaLor.Data.Example;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.ReportAccessLayer;
using LantaLor.Reports.Example;
using Xunit;

namespace EnterpriseApplications.Tests.Reports
{
    /// <summary>The report layer's Crystal reports, invoices and database maintenance on the example's evening
    /// (SampleEvent: Anna 101 with two bids and an other purchase, paying by cash, check and credit card).</summary>
    public class ReportTests
    {
        /// <summary>
        /// Every call creates a newly named .mdb in the temp folder, so a test can change data
        /// without affecting any other.
        /// </summary>
        internal static AppSettings NewEvent()
        {
            AppSettings settings = LantaLorDatabase.Create(Path.Combine(Path.GetTempPath(), "lantalor-" + Guid.NewGuid().ToString("N") + ".mdb"));
            SampleEvent.Fill(settings.Mdb);
            return settings;
        }

        /// <summary>
        /// Looks the object up by name and casts it to TextObject, so a missing name or another
        /// object type throws and fails the test.
        /// </summary>
        private static string Text(ReportDocument report, string name) => ((TextObject)report.ReportDefinition.ReportObjects[name]).Text;

        [Fact]
        public void Auction_summary_totals_bids_by_type_other_purchases_by_name_and_the_surcharge()
        {
            using (var reports = new ReportsRepository(NewEvent().Mdb))
            {
                Result<ReportDocument> result = reports.GetAuctionSummaryReport();
                // ReasonForFailure serves as the assertion message, so a failed query shows why.
                Assert.True(result.IsSuccessful, result.ReasonForFailure);
                Assert.Equal("Spring Gala", Text(result.Data, "EventName"));
                Assert.Equal("Riverside School Foundation", Text(result.Data, "OrgName"));
                // Compared in table order as "Type=SubTotal". Convert.ToDecimal evens out the
                // column's numeric type, so 100 prints as "100".
                Assert.Equal(new[] { "Fund-a-need=100", "Live=400", "Raffle ticket=75", "Silent=210", "Taxes/Surcharge=40" },
                    result.Data.DataSource.Tables["AuctionSummary"].Rows.Cast<DataRow>().Select(r => r["Type"] + "=" + Convert.ToDecimal(r["SubTotal"])));
            }
        }

        [Fact]
        public void Invoice_adds_surcharge_and_other_purchases_and_splits_payments_by_method_once_per_payment()
        {
            using (var reports = new ReportsRepository(NewEvent().Mdb))
            {
                // The plain invoice (SumPayments) and the winning-bids one (SumPayment_winning, two bids for Anna).
                foreach (Result<ReportDocument> result in new[] { reports.GetInvoicesPaddleNumber(), reports.GetInvoicesPaddleNumber_winning() })
                {
                    Assert.True(result.IsSuccessful, result.ReasonForFailure);
                    DataSet bound = result.Data.DataSource;
                    DataRow anna = bound.Tables["InvoicesPaddleNumber"].Select("PaddleNumber = 101").Single();
                    // Bidder 101's 450 paid splits into 100 cash, 200 check and 150 credit card,
                    // each payment counted once in its method.
                    Assert.Equal(new[] { 450m, 100m, 200m, 150m }, new[] { "AmountPaid", "AmountPaidByCash", "AmountPaidByCheck", "AmountPaidByCredit" }.Select(c => Convert.ToDecimal(anna[c])));
                    Assert.Equal("Sales Tax total:", Text(result.Data, "Text6"));
                    Assert.Equal("Tax/Business Number: 12-3456789", Text(result.Data, "TaxID"));
                    DataRow[] lines = bound.Tables["ItemsOnInvoicesByPaddleNumber1"].Select("CustomerID = " + anna["CustomerID"]);
                    // The invoice's tax lines add up to the 40 surcharge seen in the auction
                    // summary.
                    Assert.Equal(40m, lines.Sum(l => Convert.ToDecimal(l["Tax"])));
                    decimal due = lines.Sum(l => Convert.ToDecimal(l["FullPrice"]));
                    // The invoice with three lines must come to 610 due (610 − 450 = 160 owed),
                    // and the one with two lines to 560 (560 − 450 = 110).
                    Assert.Equal(lines.Length == 3 ? 160m : 110m, due - Convert.ToDecimal(anna["AmountPaid"]));
                }
            }
        }

        [Fact]
        public void Sponsor_results_name_an_attendee_who_has_no_partner()
        {
            AppSettings settings = NewEvent();
            // With no partner surname, bidder 102's FullNames must come out without the "&" part.
            SampleEvent.Execute(settings.Mdb, "UPDATE Customers SET PartnerLastName = NULL WHERE PaddleNumber = 102");
            using (var reports = new ReportsRepository(settings.Mdb))
            {
                Result<ReportDocument> result = reports.GetAttendeesSponsorResults();
                Assert.True(result.IsSuccessful, result.ReasonForFailure);
                Assert.Equal(new[] { "Smith, Anna & Smith", "Jones, Ben" },
                    result.Data.DataSource.Tables["AttendeesOfSponsorLevel2"].Select("PaddleNumber < 103", "PaddleNumber").Select(r => (string)r["FullNames"]));
            }
        }

        [Fact]
        public void Email_invoice_keeps_the_listed_paddle_numbers_and_their_addresses()
        {
            using (var reports = new ReportsRepository(NewEvent().Mdb))
            {
                // A comma-separated list, so bidder 102, who is not listed, must not appear.
                Result<ReportDocument> result = reports.GetInvoicesPaddleNumberForEmail("101,103");
                Assert.True(result.IsSuccessful, result.ReasonForFailure);
                Assert.Equal(new[] { "Anna?anna@example.org", "Carla?carla@example.org" },
                    result.Data.DataSource.Tables["InvoicesPaddleNumber"].Rows.Cast<DataRow>().Select(r => (string)r["Email"]));
            }
        }

        [Fact]
        public void Balances_list_what_each_bidder_still_owes_also_on_a_database_without_ListCharges()
        {
            AppSettings settings = NewEvent();
            // Removes the stored query, so the balances report must be built without it.
            SampleEvent.Execute(settings.Mdb, "drop proc ListCharges");
            using (var reports = new ReportsRepository(settings.Mdb))
            {
                Result<ReportDocument> result = reports.GetAttendessWithBalances();
                Assert.True(result.IsSuccessful, result.ReasonForFailure);
                DataRow[] anna = result.Data.DataSource.Tables["PaymentsAll"].Select("PaddleNumber = 101");
                // One PaymentsAll row for each of bidder 101's payments, sorted here so row order
                // does not matter.
                Assert.Equal(new[] { 100m, 150m, 200m }, anna.Select(r => Convert.ToDecimal(r["SumOfAmount"])).OrderBy(a => a));
                Assert.All(anna, r => Assert.Equal(160m, Convert.ToDecimal(r["Balance"])));
            }
        }

        [Fact]
        public void Maintenance_sets_the_version_removes_ghost_rows_and_renames_a_listed_city()
        {
            AppSettings settings = NewEvent();
            using (var reports = new ReportsRepository(settings.Mdb))
            using (var repository = new Repository(settings.Mdb))
            {
                // A newly created database already counts as updated.
                Assert.True(reports.CheckIfDBUpdated());
                reports.UpdateDBVersion(7);
                Assert.Equal(7, reports.GetDBVersion());

                // Removes customer 103 but leaves rows tied to that customer elsewhere.
                // DeleteGhostData must clear them, leaving NonCatalog with 2 rows.
                SampleEvent.Execute(settings.Mdb, "DELETE FROM Customers WHERE PaddleNumber = @p0", 103);
                reports.DeleteGhostData();
                Assert.Equal(2, Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT COUNT(*) FROM NonCatalog")));

                Assert.True(reports.UpdateCityAT());
                // MIN(ID) picks one row if several CityAttendees rows say Springfield.
                int springfield = Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT MIN(ID) FROM CityAttendees WHERE City = 'Springfield'"));
                Assert.True(reports.UpdateCityAttendees(springfield, "Springfield East"));
                // Renaming the city entry must carry over to both customers who lived in
                // Springfield.
                Assert.Equal(2, Convert.ToInt32(repository.ExecuteQueryReturnScalar("SELECT COUNT(*) FROM Customers WHERE City = 'Springfield East'")));
            }
        }
    }
}
