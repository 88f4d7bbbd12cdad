using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
using LantaLor.DataAccessLayer.OleDb;
using Xunit;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>The offline change log: with Mode "Offline" every write also records the row in OFFLINE_CHANGES, which
    /// the SelectAllOffline… lists and deleted-id lists read back for synchronising.</summary>
    [Collection("WinForms")]
    public class OfflineChangeTests
    {
        [Fact]
        public void Offline_writes_are_logged_and_listed_by_change()
        {
            var db = new DataTestDatabase();
            var before = new Bid { ItemId = db.Item.Id, CustomerId = db.Bidder.Id, Price = 100m, Activity = "Sold" };
            using (var bids = new BidDataAccess(db.Settings)) bids.Insert(before);
            // Taking the copy offline records the highest id of each table that existed then.
            using (var repository = new Repository(db.Settings.Mdb))
            {
                var table = Repository.CreateParameter("@TableName");
                var maxId = Repository.CreateParameter("@MaxId");
                table.Value = "Bids";
                maxId.Value = before.Id;
                repository.ExecuteQuery("INSERT INTO OFFLINE_MAXIDENTITYIDS (TableName, MaxId) VALUES (@TableName, @MaxId)", table, maxId);
                table.Value = "Customers";
                maxId.Value = db.Bidder.Id;
                repository.ExecuteQuery("INSERT INTO OFFLINE_MAXIDENTITYIDS (TableName, MaxId) VALUES (@TableName, @MaxId)", table, maxId);
            }
            db.Settings.Mode = "Offline";

            var quilt = new Item { Title = "Quilt", CatalogueNumber = 102 };
            using (var items = new ItemDataAccess(db.Settings)) Assert.True(items.Insert(quilt).IsSuccessful);
            using (var bids = new BidDataAccess(db.Settings))
            using (var log = new OfflineChangeDataAccess(db.Settings))
            {
                var added = new Bid { ItemId = quilt.Id, CustomerId = db.Bidder.Id, Price = 50m, Activity = "Sold" };
                Assert.True(bids.Insert(added).IsSuccessful);
                added.Price = 60m;
                Assert.True(bids.Update(added).IsSuccessful);   // made offline: stays an addition
                before.Price = 120m;
                Assert.True(bids.Update(before).IsSuccessful);  // older row: an update

                Assert.Equal(new[] { quilt.Id }, log.SelectAllOfflineItems(0).Data.Select(i => i.Id));
                Assert.Equal(new[] { added.Id }, log.SelectAllOfflineBids(0).Data.Select(b => b.Id));
                Assert.Equal(new[] { 120m }, log.SelectAllOfflineBids(1).Data.Select(b => b.Price));

                Assert.True(bids.Delete(before.Id).IsSuccessful);
                Assert.Equal(before.Id.ToString(), log.SelectAllOfflineDeletedBidIds().Data);
                Assert.Empty(log.SelectAllOfflineBids(1).Data);
                Assert.Equal(new[] { "Items:0", "Bids:0", "Bids:2" }, log.SelectAll().Data.Select(c => c.TableName + ":" + c.ChangeFlag));

                // A bid added offline and deleted again takes only its own marker, not the item's of the same id.
                Assert.Equal(quilt.Id, added.Id);
                Assert.True(bids.Delete(added.Id).IsSuccessful);
                Assert.Equal(new[] { quilt.Id }, log.SelectAllOfflineItems(0).Data.Select(i => i.Id));

                // A bidder's city and a classification are logged under their own tables, not as an item or a bidder.
                using (var cities = new CityDataAccess(db.Settings)) Assert.True(cities.InsertV1(new City { Name = "Springfield" }).IsSuccessful);
                using (var classifications = new ClassificationDataAccessV1(db.Settings))
                    Assert.True(classifications.Update(new Classification { Id = db.Bidder.Id, Name = "Patron", HdnName = "Patron" }).IsSuccessful);
                Assert.Equal(new[] { "Items:0", "Bids:2", "CityAttendees:0", "Classifications:1" }, log.SelectAll().Data.Select(c => c.TableName + ":" + c.ChangeFlag));

                // So are an attendee classification and an attendee company added and deleted, not as the bidder of that id.
                using (var classifications = new ClassificationDataAccess(db.Settings)) Assert.True(classifications.InsertV1(new Classification { Name = "Gold" }).IsSuccessful);
                using (var companies = new CompanyDataAccess(db.Settings))
                {
                    var employer = new Company { Name = "City Bank" };
                    Assert.True(companies.InsertV2(employer).IsSuccessful);
                    Assert.Empty(log.SelectAllOfflineIdsByTable("Customers").Data);
                    Assert.True(companies.DeleteV1(employer.Id).IsSuccessful);
                    Assert.Equal(db.Bidder.Id, employer.Id);
                    Assert.Null(log.SelectAllOfflineDeletedCustomerIds().Data);

                    // The event record, saved before going offline, is logged as an update when it changes.
                    db.Settings.Mode = "Online";
                    var gala = DataTestDatabase.Company("Friends of the Park", 0m);
                    Assert.True(companies.Insert(gala).IsSuccessful);
                    db.Settings.Mode = "Offline";
                    Assert.True(companies.Update(gala).IsSuccessful);
                    Assert.Equal(new[] { 1 }, log.SelectAll().Data.Where(c => c.TableName == "Company").Select(c => c.ChangeFlag));
                }
            }
        }
    }
}
