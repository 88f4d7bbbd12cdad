using System;
using System.IO;
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.Data.Example;
using LantaLor.DataAccessLayer;

namespace LantaLor.BusinessAccessLayer.Example
{
    /// <summary>
    /// Builds the 001 services as the main program (not in the repo) would, each over its 004 data class
    /// (new XxxBusinessAccess(new XxxDataAccess(appSettings))), on a new database, and runs a few calls:
    /// a lookup insert with its duplicate rule, a bidder, an item and a bid with its total, a city on the item and attendee (V1) lists.
    ///
    /// BusinessAccess.exe [database-file]   (default /tmp/BusinessAccess.mdb, replaced if there)
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "BusinessAccess.mdb");
            AppSettings appSettings = LantaLorDatabase.Create(path);
            Console.WriteLine("New database: " + path);

            var categories = new CategoryBusinessAccess(new CategoryDataAccess(appSettings));
            var category = new Category { Name = "Jewelry" };
            Show("Category insert 'Jewelry'", categories.Insert(category));
            Console.WriteLine("  its id: " + category.Id);
            Show("Category insert 'JEWELRY' (exists: skipped)", categories.Insert(new Category { Name = "JEWELRY" }));
            Console.WriteLine("Categories: " + string.Join(", ", categories.SelectAll().Data.Select(c => c.Name)));

            var customers = new CustomerBusinessAccess(new CustomerDataAccess(appSettings));
            var bidder = new Customer { FirstName = "Ada", LastName = "Byron", PaddleNumber = 101 };
            Show("Bidder insert paddle 101", customers.Insert(bidder));
            Show("Paddle 101 exists", customers.PaddleNumberIsExists(101));

            var items = new ItemBusinessAccess(new ItemDataAccess(appSettings));
            var item = new Item { Title = "Weekend in the hills", CatalogueNumber = 7, Value1 = 450m, Category = "Jewelry" };
            Show("Item insert catalogue 7", items.Insert(item));

            var bids = new BidBusinessAccess(new BidDataAccess(appSettings));
            Show("Bid insert 320.00", bids.Insert(new Bid { ItemId = item.Id, CustomerId = bidder.Id, Price = 320m, Activity = "Sold" }));
            Show("Bid total price", bids.GetTotalPrice());
            foreach (Bid bid in bids.SelectAllBids().Data)
                Console.WriteLine("  bid: catalogue " + bid.CatalogueNumber + ", paddle " + bid.PaddleNumber + ", " + bid.Title + ", " + bid.Price);

            var cities = new CityBusinessAccess(new CityDataAccess(appSettings));
            Show("Item city insert 'Bath'", cities.Insert(new City { Name = "Bath" }));
            Show("Item city 'BATH' taken", cities.IsTagExists("BATH", 0));
            var attendeeCity = cities.InsertV1(new City { Name = "Wells" });
            Show("Attendee city InsertV1 'Wells'", attendeeCity);
            Console.WriteLine("Attendee city SelectV1(" + attendeeCity.Data + "): " + cities.SelectV1(attendeeCity.Data).Data.Name);
            return 0;
        }

        private static void Show<T>(string what, Result<T> result)
        {
            Console.WriteLine(what + ": " + (result.IsSuccessful ? "ok, " + result.Data : "failed, " + result.ReasonForFailure));
        }
    }
}
