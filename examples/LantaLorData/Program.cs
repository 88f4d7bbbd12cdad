/*
 * Runs a console walk-through of the data access classes against a newly created database. Each
 * class is opened in its own using block on the same settings. Insert results are printed through
 * Show, and SelectAll rows are listed with joined fields such as titles and bidder names. The bid
 * and payment rows use item.Id and customer.Id after those objects have been inserted. At the end
 * the bids are exported to a workbook and read back through the path overload of SelectAll.
 */
using System;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;

namespace LantaLor.Data.Example
{
    /// <summary>
    /// Makes a new LantaLor database (default /tmp/LantaLorData.mdb), writes an item, a bidder, a winning bid, an
    /// other bid, a payment and a category through the data access classes, and prints what they read back.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Without an argument the database goes to a fixed path. LantaLorDatabase.Create
            // returns the settings that every data access object below is built from.
            string path = args.Length > 0 ? args[0] : "/tmp/LantaLorData.mdb";
            AppSettings settings = LantaLorDatabase.Create(path);
            Console.WriteLine("New database: " + path);

            var item = new Item { Title = "Weekend cabin", CatalogueNumber = 101, Value1 = 450m, Category = "Travel", Type = "Live" };
            var customer = new Customer { FirstName = "Ann", LastName = "Lee", PaddleNumber = 7, Classification = "Gold" };
            using (var items = new ItemDataAccess(settings))
                Show("Items.Insert", items.Insert(item));
            using (var customers = new CustomerDataAccess(settings))
                Show("Customers.Insert", customers.Insert(customer));

            using (var bids = new BidDataAccess(settings))
            {
                var bid = new Bid { ItemId = item.Id, CustomerId = customer.Id, Price = 520m, Activity = "Sold" };
                Show("Bids.Insert", bids.Insert(bid));
                // A second sold bid on the same item, and its printed result shows how Insert
                // answers it.
                Show("Bids.Insert (same item again)", bids.Insert(new Bid { ItemId = item.Id, CustomerId = customer.Id, Price = 1m, Activity = "Sold" }));
                foreach (Bid row in bids.SelectAll().Data)
                    Console.WriteLine("  bid {0}: item {1} '{2}', paddle {3} {4}, {5:0.00}", row.Id, row.CatalogueNumber, row.Title, row.PaddleNumber, row.BidderName, row.Price);
                Show("Bids.GetTotalPrice", bids.GetTotalPrice());
            }

            using (var otherBids = new OtherBidDataAccess(settings))
            {
                Show("OtherBids.Insert", otherBids.Insert(new OtherBid { PaddleNumber = 7, Amount = 25m, ItemName = "Raffle ticket", InvoiceValue = "True" }));
                foreach (OtherBid row in otherBids.SelectAll().Data)
                    Console.WriteLine("  other bid {0}: paddle {1} {2} {3}, '{4}' {5:0.00}", row.Id, row.PaddleNumber, row.FirstName, row.LastName, row.ItemName, row.Amount);
            }

            using (var payments = new PaymentDataAccess(settings))
            {
                Show("Payments.Insert", payments.Insert(new Payment { CustomerId = customer.Id, Method = "Cash", InvoiceNumber = 1, Amount = 545m }));
                foreach (Payment row in payments.SelectAll().Data)
                    Console.WriteLine("  payment {0}: paddle {1} {2}, {3} {4:0.00}", row.Id, row.PaddleNumber, row.LastName, row.Method, row.Amount);
            }

            using (var categories = new CategoryDataAccess(settings))
            {
                Show("Categories.Insert", categories.Insert(new Category { Name = "Travel" }));
                // The name differs from the inserted one only in case, so the printed result shows
                // whether Exists compares names without regard to case.
                Show("Categories.Exists 'TRAVEL'", categories.Exists(new Category { Name = "TRAVEL" }));
                foreach (Category row in categories.SelectAll().Data)
                    Console.WriteLine("  category {0}: {1}", row.Id, row.Name);
            }

            // The bids exported to a workbook next to the database and read back by the bid import
            // (SelectAll(path); ImportAll then ends with a message box in the program's window).
            string workbook = System.IO.Path.ChangeExtension(path, ".xlsx");
            // File.Delete does nothing when the file is absent, so this clears a workbook left by
            // an earlier run without failing on the first run.
            System.IO.File.Delete(workbook);
            using (var bids = new BidDataAccess(settings))
            {
                Show("Bids.ExportAll " + workbook, bids.ExportAll(bids.SelectAll().Data, workbook, false));
                foreach (Bid row in bids.SelectAll(workbook).Data)
                    Console.WriteLine("  imported bid: item {0}, paddle {1}, {2:0.00}", row.CatalogueNumber, row.PaddleNumber, row.Price);
            }
            return 0;
        }

        /// <summary>
        /// Prints one line per call: the wrapped Data when IsSuccessful is true, otherwise
        /// ReasonForFailure.
        /// </summary>
        private static void Show<T>(string call, Result<T> result)
        {
            Console.WriteLine("{0}: {1}", call, result.IsSuccessful ? "ok, " + result.Data : "failed: " + result.ReasonForFailure);
        }
    }
}
