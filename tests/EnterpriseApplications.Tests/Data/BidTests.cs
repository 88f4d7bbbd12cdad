/*
 * Tests the bid data access classes against a fresh test database for each test. The database
 * holds one seeded catalogue item (number 101, "Weekend cabin") and one bidder (paddle 7, Lee).
 * Every call returns a result object: IsSuccessful and ReasonForFailure report the outcome, and
 * Data carries the value. Insert writes the new Id back onto the object it was given, and later
 * Select, Exists, Update and Delete calls rely on that Id. Totals and counts are checked after
 * each change, so they must reflect the current rows.
 */
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
using Xunit;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>Winning bids on catalogue items and other (non-catalogue) bids, through 004's own classes.</summary>
    [Collection("WinForms")]
    public class BidTests
    {
        [Fact]
        public void Bid_is_inserted_read_listed_totalled_updated_and_deleted()
        {
            var db = new DataTestDatabase();
            using (var bids = new BidDataAccess(db.Settings))
            {
                var bid = new Bid { ItemId = db.Item.Id, CustomerId = db.Bidder.Id, Price = 520m, Activity = "Sold" };
                // On success the new Id comes back both in Data and on bid.Id.
                var inserted = bids.Insert(bid);
                Assert.True(inserted.IsSuccessful, inserted.ReasonForFailure);
                Assert.Equal(bid.Id, inserted.Data);

                var read = bids.Select(bid.Id).Data;
                // Select joins the bid to its item and bidder, which is how catalogue number,
                // title, paddle and name all come back together.
                Assert.Equal(new object[] { 101, "Weekend cabin", 7, "Lee", 520m }, new object[] { read.CatalogueNumber, read.Title, read.PaddleNumber, read.BidderName, read.Price });
                Assert.Equal(bid.Id, bids.SelectAll().Data.Single().Id);
                Assert.Equal(bid.Id, bids.SelectAll(DataTestDatabase.All).Data.Single().Id);
                Assert.Equal(bid.Id, bids.SelectAllBids().Data.Single().Id);
                // The basket listing is filtered by item id, so it holds just the seeded item's
                // bid.
                Assert.Equal(101, bids.SelectAllBidsBasket(db.Item.Id).Data.Single().CatalogueNumber);
                Assert.Equal(1, bids.GetTotalRecords().Data);
                Assert.True(bids.Exists(bid).Data);

                bid.Price = 600m;
                Assert.True(bids.Update(bid).IsSuccessful);
                // The total must follow the updated price of 600, not the inserted 520.
                Assert.Equal(600m, bids.GetTotalPrice().Data);

                Assert.True(bids.Delete(bid.Id).IsSuccessful);
                Assert.False(bids.Exists(bid).Data);
            }
        }

        [Fact]
        public void Second_bid_on_the_same_item_fails_with_the_engines_reason()
        {
            var db = new DataTestDatabase();
            using (var bids = new BidDataAccess(db.Settings))
            {
                Assert.True(bids.Insert(new Bid { ItemId = db.Item.Id, CustomerId = db.Bidder.Id, Price = 10m, Activity = "Sold" }).IsSuccessful);
                var second = bids.Insert(new Bid { ItemId = db.Item.Id, CustomerId = db.Bidder.Id, Price = 20m, Activity = "Sold" });
                Assert.False(second.IsSuccessful);
                // A second bid on the same item is refused by a unique index. The reason text is
                // passed through from the database, and the row count stays at 1.
                Assert.Contains("duplicate data, remove the index", second.ReasonForFailure);
                Assert.Equal(1, bids.GetTotalRecords().Data);
            }
        }

        [Fact]
        public void Other_bid_is_inserted_read_listed_totalled_updated_and_deleted()
        {
            var db = new DataTestDatabase();
            // The company's 0.1 surcharge is what GetTaxAmount applies.
            using (var company = new CompanyDataAccess(db.Settings))
                company.Insert(DataTestDatabase.Company("Friends of the Park", 0.1m));
            // A winning bid of 200 on the seeded item forms the base for the tax check below.
            using (var bids = new BidDataAccess(db.Settings))
                bids.Insert(new Bid { ItemId = db.Item.Id, CustomerId = db.Bidder.Id, Price = 200m, Activity = "Sold" });
            using (var otherBids = new OtherBidDataAccess(db.Settings))
            {
                // Paddle 7 ties this bid to the seeded bidder, which is where FirstName Ann and
                // LastName Lee come from when it is read.
                var otherBid = new OtherBid { PaddleNumber = 7, Amount = 25m, ItemName = "Raffle ticket", InvoiceValue = "True" };
                Assert.True(otherBids.Insert(otherBid).IsSuccessful);
                var read = otherBids.Select(otherBid.Id).Data;
                Assert.Equal(new object[] { "Raffle ticket", 25m, "Ann", "Lee" }, new object[] { read.ItemName, read.Amount, read.FirstName, read.LastName });
                Assert.Equal(otherBid.Id, otherBids.SelectAll().Data.Single().Id);
                Assert.Equal(otherBid.Id, otherBids.SelectAll(DataTestDatabase.All).Data.Single().Id);
                Assert.True(otherBids.Exists(otherBid).Data);

                otherBid.Amount = 30m;
                Assert.True(otherBids.Update(otherBid).IsSuccessful);
                Assert.Equal(1, otherBids.GetTotalRecords().Data);
                Assert.Equal(30m, otherBids.GetTotalPrice().Data);
                Assert.Equal(20m, otherBids.GetTaxAmount().Data); // 10 % surcharge on the surcharged item's 200

                Assert.True(otherBids.Delete(otherBid.Id).IsSuccessful);
                Assert.False(otherBids.Exists(otherBid).Data);
            }
        }
    }
}
