/*
 * Exercises the payment, receipt and other-bid data-access classes against a new DataTestDatabase
 * in each test, opening each class on that database's Settings inside a using block and checking
 * its IsSuccessful and Data results. The first two tests carry one record through insert, read,
 * listing, update and delete, asserting each step on the same instance. The last test checks that
 * an ImportAll batch whose second row is incomplete fails and leaves no row behind.
 */
using System.Collections.ObjectModel;
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
using Xunit;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>Payments and receipt items, through 004's own classes.</summary>
    [Collection("WinForms")]
    public class PaymentTests
    {
        [Fact]
        public void Payment_is_inserted_read_listed_totalled_updated_and_deleted()
        {
            var db = new DataTestDatabase();
            using (var payments = new PaymentDataAccess(db.Settings))
            {
                var payment = new Payment { CustomerId = db.Bidder.Id, Method = "Cash", InvoiceNumber = 1, Amount = 545m };
                Assert.True(payments.Insert(payment).IsSuccessful);
                var read = payments.Select(payment.Id).Data;
                // The payment sets no paddle number or last name, so 7 and "Lee" are expected to
                // come from the bidder that CustomerId points at.
                Assert.Equal(new object[] { 7, "Lee", "Cash", 545m }, new object[] { read.PaddleNumber, read.LastName, read.Method, read.Amount });
                Assert.Equal(payment.Id, payments.SelectAll().Data.Single().Id);
                // Page 1 with a page size of -1 is expected to return the single stored row.
                Assert.Equal(payment.Id, payments.SelectAll(new PaymentPagedSearchCriteria { PageNumber = 1, PageSize = -1 }).Data.Single().Id);
                Assert.Equal(payment.Id, payments.SelectAllPayments().Data.Single().Id);
                Assert.True(payments.Exists(payment).Data);

                payment.Method = "Check";
                payment.Amount = 600m;
                Assert.True(payments.Update(payment).IsSuccessful);
                Assert.Equal("Check", payments.Select(payment.Id).Data.Method);
                // With only this payment stored, the total equals its updated amount, which shows
                // that the update reached the stored row.
                Assert.Equal(600m, payments.GetTotalPrice().Data);

                Assert.True(payments.Delete(payment.Id).IsSuccessful);
                Assert.False(payments.Exists(payment).Data);
            }
        }

        [Fact]
        public void Receipt_is_inserted_read_listed_updated_checked_for_its_name_and_deleted()
        {
            var db = new DataTestDatabase();
            using (var receipts = new ReceiptDataAccess(db.Settings))
            {
                var receipt = new Receipt { ItemName = "Dinner for two", InvoiceValue = true, Amount = 80m };
                Assert.True(receipts.Insert(receipt).IsSuccessful);
                var read = receipts.Select(receipt.Id).Data;
                Assert.Equal(new object[] { "Dinner for two", true, 80m }, new object[] { read.ItemName, read.InvoiceValue, read.Amount });
                Assert.Equal(receipt.Id, receipts.SelectAll().Data.Single().Id);
                Assert.Equal(receipt.Id, receipts.SelectAll(new ReceiptPagedSearchCriteria { PageNumber = 1, PageSize = -1 }).Data.Single().Id);

                // The name differs from the stored one only in case, and 0 excludes no id, so this
                // match shows the check ignores case.
                Assert.True(receipts.IsTagExists("DINNER FOR TWO", 0).Data);
                // Passing the receipt's own id keeps its row out of the check, so no other receipt
                // has that name.
                Assert.False(receipts.IsTagExists("Dinner for two", receipt.Id).Data);

                receipt.Amount = 90m;
                Assert.True(receipts.Update(receipt).IsSuccessful);
                Assert.Equal(90m, receipts.Select(receipt.Id).Data.Amount);
                Assert.True(receipts.Delete(receipt.Id).IsSuccessful);
                Assert.False(receipts.Exists(receipt).Data);

                // A receipt of an import batch that fails rolls the batch back and comes back as a failed result.
                var batch = new System.Collections.ObjectModel.Collection<Receipt> { new Receipt { ItemName = "Raffle ticket", Amount = 5m }, new Receipt { Amount = 5m } };
                // The second receipt has no ItemName, while the first is complete.
                Assert.False(receipts.ImportAll(batch).IsSuccessful);
                // The complete first row is not found either, so the whole batch was undone.
                Assert.False(receipts.IsTagExists("Raffle ticket", 0).Data);
            }
        }

        [Fact]
        public void A_failed_row_of_an_other_bid_or_payment_batch_rolls_the_batch_back_and_fails()
        {
            var db = new DataTestDatabase();
            using (var otherBids = new OtherBidDataAccess(db.Settings))
            {
                // Only the second bid lacks an ItemName.
                var batch = new Collection<OtherBid> { new OtherBid { PaddleNumber = 7, Amount = 5m, ItemName = "Raffle ticket", InvoiceValue = "" }, new OtherBid { PaddleNumber = 7, Amount = 5m, InvoiceValue = "" } };
                Assert.False(otherBids.ImportAll(batch).IsSuccessful);
                // An empty list shows that the valid first bid was not kept.
                Assert.Empty(otherBids.SelectAllOtherBids().Data);
            }
            using (var payments = new PaymentDataAccess(db.Settings))
            {
                // The second payment has no Method, so it is the row that fails.
                var batch = new Collection<Payment> { new Payment { CustomerId = db.Bidder.Id, Method = "Cash", Amount = 5m }, new Payment { CustomerId = db.Bidder.Id, Amount = 5m } };
                Assert.False(payments.ImportAll(batch).IsSuccessful);
                Assert.Empty(payments.SelectAllPayments().Data);
            }
        }
    }
}
