/*
 * Drives the business services end to end: each test copies one template database, builds services
 * over their data classes on that copy, and checks both the Result each call returns
 * (IsSuccessful, Data, ReasonForFailure) and what later reads see. The template is made once,
 * lazily, and every NewDatabase call copies it to a file of its own, so no two tests share rows.
 * BidderAndItem adds the bidder with paddle 7 and the item with catalogue 101, which the bid,
 * other-bid, payment and import tests join to. Imported closes the forms an import opens by means
 * of a WinForms timer. The WinForms xUnit collection keeps these tests from running in parallel
 * with the other tests in that collection.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LantaLor.BusinessAccessLayer;
using LantaLor.BusinessObjects;
using LantaLor.Data.Example;
using LantaLor.DataAccessLayer;
using Xunit;
using Type = LantaLor.BusinessObjects.Type;

namespace EnterpriseApplications.Tests.Business
{
    /// <summary>The 001 services, each built over its 004 data class as the main program builds it
    /// (new XxxBusinessAccess(new XxxDataAccess(appSettings))), on a new database made as the example makes it.</summary>
    [Collection("WinForms")]
    public class BusinessAccessTests
    {
        /// <summary>
        /// Built only once, on the first read of Value, because making a database takes seconds.
        /// Lazy's default mode lets only one thread run the factory. The factory's result is the
        /// path of the new .mdb file, which NewDatabase then copies for each test.
        /// </summary>
        private static readonly Lazy<string> Template = new Lazy<string>(() =>
            LantaLorDatabase.Create(Path.Combine(Path.GetTempPath(), "business-" + Guid.NewGuid().ToString("N") + ".mdb")).OnlineMdbDataSource);

        /// <summary>A copy of one new database made by the example's helper (making one takes seconds).</summary>
        private static AppSettings NewDatabase()
        {
            // A fresh GUID-named file on each call gives File.Copy a new target, since it throws
            // when the target exists, and each test then writes only to its own copy.
            string path = Path.Combine(Path.GetTempPath(), "business-" + Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Template.Value, path);
            // Settings builds the AppSettings that every data class constructor in these tests
            // takes, pointing at the copy just made.
            return LantaLorDatabase.Settings(path);
        }

        [Fact]
        public void Lookup_insert_skips_a_name_that_exists_in_any_case()
        {
            var s = NewDatabase();
            var categories = new CategoryBusinessAccess(new CategoryDataAccess(s));
            var classifications = new ClassificationBusinessAccess(new ClassificationDataAccess(s));
            var types = new TypeBusinessAccess(new TypeDataAccess(s));
            // Each tuple pairs a service's Insert with a row count taken from SelectAll, so one
            // loop runs the same check over the three lookup services that return Result<int>.
            var lookups = new (Func<string, Result<int>> Insert, Func<int> Count)[]
            {
                (name => categories.Insert(new Category { Name = name }), () => categories.SelectAll().Data.Count),
                (name => classifications.Insert(new Classification { Name = name }), () => classifications.SelectAll().Data.Count),
                (name => types.Insert(new Type { Name = name }), () => types.SelectAll().Data.Count),
            };
            foreach (var lookup in lookups)
            {
                int before = lookup.Count();
                Assert.True(lookup.Insert("Silent Auction").IsSuccessful);
                // The same name in upper case must come back as a success with Data 0. The count
                // check after it proves that no second row was written: with before = 3, the count
                // must be 4, not 5.
                var again = lookup.Insert("SILENT AUCTION");
                Assert.Equal((true, 0), (again.IsSuccessful, again.Data));
                Assert.Equal(before + 1, lookup.Count());
            }

            // The V1 services return Result<string>. "silent auction" was already stored by the
            // loop above on the same database, so each of these inserts must report success with
            // null Data.
            var categoriesV1 = new CategoryBusinessAccessV1(new CategoryDataAccessV1(s));
            var classificationsV1 = new ClassificationBusinessAccessV1(new ClassificationDataAccessV1(s));
            foreach (var again in new[] { categoriesV1.Insert(new Category { Name = "silent auction" }), classificationsV1.Insert(new Classification { Name = "silent auction" }) })
                Assert.Equal((true, (string)null), (again.IsSuccessful, again.Data));
        }

        [Fact]
        public void Company_insert_of_an_existing_company_updates_it()
        {
            var companies = new CompanyBusinessAccess(new CompanyDataAccess(NewDatabase()));
            var company = NewCompany("Friends of the Park", "555-0100");
            Assert.True(companies.Insert(company).IsSuccessful);
            int id = company.Id;
            // This is the same name in another case, carrying the id of the stored row. Insert
            // must treat it as that company and update it rather than add a second one.
            var edited = NewCompany("FRIENDS OF THE PARK", "555-0199");
            edited.Id = id;
            var again = companies.Insert(edited);
            Assert.True(again.IsSuccessful, again.ReasonForFailure);
            // The row keeps its id and takes the new phone, which shows the insert changed the
            // existing record.
            Assert.Equal(id, companies.Select(id).Data.Id);
            Assert.Equal("555-0199", companies.Select(id).Data.Phone);
        }

        /// <summary>A company as the settings form hands it on: every text box gives a string.</summary>
        private static Company NewCompany(string name, string phone)
        {
            return new Company { Name = name, Phone = phone, Address1 = "", Address2 = "", City = "", State = "", Zip = "", TaxStatement = "",
                                 TaxId = "", CheckPayable = "", EventName = "", EventDate = "", SurchargeTitle = "" };
        }

        [Fact]
        public void Tag_checks_find_a_taken_name_in_any_case_but_not_the_row_itself()
        {
            var s = NewDatabase();
            var cities = new CityBusinessAccess(new CityDataAccess(s));
            var states = new StateBusinessAccess(new StateDataAccess(s));
            var zips = new ZipCodeBusinessAccess(new ZipCodeDataAccess(s));
            var items = new ItemBusinessAccess(new ItemDataAccess(s));
            var receipts = new ReceiptBusinessAccess(new ReceiptDataAccess(s));
            var companies = new CompanyBusinessAccess(new CompanyDataAccess(s));
            var sponsors = new SponserBusinessAccess(new SponserDataAccess(s));
            var categories = new CategoryBusinessAccess(new CategoryDataAccess(s));
            var classifications = new ClassificationBusinessAccess(new ClassificationDataAccess(s));

            // (what, insert the name and give its id, check the name leaving out the row of that id)
            var checks = new (string What, Func<string, int> Insert, Func<string, int, Result<bool>> IsTaken)[]
            {
                ("item city", n => cities.Insert(new City { Name = n }).Data, cities.IsTagExists),
                ("item state", n => states.Insert(new State { Name = n }).Data, states.IsTagExistsV1),
                ("attendee state", n => states.InsertV1(new State { Name = n }).Data, states.IsTagExists),
                ("item zip (the items' own zip codes)", n => items.Insert(new Item { Title = "Hamper", Zip = n }).Data, zips.IsTagExists),
                ("receipt", n => receipts.Insert(new Receipt { ItemName = n, Amount = 5m }).Data, receipts.IsTagExists),
                ("item company", n => companies.InsertV1(new Company { Name = n }).Data, companies.IsTagExists),
                ("attendee company", n => companies.InsertV2(new Company { Name = n }).Data, companies.IsTagExistsV1),
                // name-only checks: the row itself counts
                ("sponsor", n => { sponsors.InsertV1(new Sponser { Name = n }); return 0; }, (n, id) => sponsors.IsTagExists(n)),
                ("category", n => { categories.Insert(new Category { Name = n }); return 0; }, (n, id) => categories.IsTagExists(n)),
                ("classification", n => { classifications.Insert(new Classification { Name = n }); return 0; }, (n, id) => classifications.IsTagExists(n)),
            };
            foreach (var check in checks)
            {
                // With 0 as the id to leave out, the name must be free before the insert, then
                // found as taken when asked for in upper case.
                Assert.False(check.IsTaken("Gold Level", 0).Data, check.What);
                int id = check.Insert("Gold Level");
                Assert.True(check.IsTaken("GOLD LEVEL", 0).Data, check.What);
                // This runs only for entries that return a real id: leaving out that id must make
                // the same name free again, so the check ignores the row that owns the name. The
                // name-only entries return 0 and skip this step.
                if (id > 0)
                    Assert.False(check.IsTaken("Gold Level", id).Data, check.What);
            }
        }

        [Fact]
        public void Attendee_lists_are_kept_through_the_V1_and_V2_calls()
        {
            var s = NewDatabase();
            var cities = new CityBusinessAccess(new CityDataAccess(s));
            var states = new StateBusinessAccess(new StateDataAccess(s));
            var zips = new ZipCodeBusinessAccess(new ZipCodeDataAccess(s));
            var companies = new CompanyBusinessAccess(new CompanyDataAccess(s));

            // (what, insert a name, name of the row with that id or null, rename, delete)
            var lists = new (string What, Func<string, Result<int>> Insert, Func<int, string> Select, Func<int, string, Result<int>> Update, Func<int, Result<int>> Delete)[]
            {
                ("attendee city", n => cities.InsertV1(new City { Name = n }), id => cities.SelectV1(id).Data?.Name,
                    (id, n) => cities.UpdateV1(new City { Id = id, Name = n }), cities.DeleteV1),
                ("attendee state", n => states.InsertV1(new State { Name = n }), id => states.SelectV1(id).Data?.Name,
                    (id, n) => states.UpdateV1(new State { Id = id, Name = n }), states.DeleteV1),
                ("attendee zip", n => zips.InsertV1(new ZipCode { Name = n }), id => zips.SelectV1(id).Data?.Name,
                    (id, n) => zips.UpdateV1(new ZipCode { Id = id, Name = n }), zips.DeleteV1),
                ("attendee company", n => companies.InsertV2(new Company { Name = n }), id => companies.SelectV2(id).Data?.Name,
                    (id, n) => companies.UpdateV2(new Company { Id = id, Name = n }), companies.DeleteV1),
            };
            foreach (var list in lists)
            {
                // Each list goes through insert, read, rename, read, delete and read on one row.
                // The insert's Data is the new id and must be above 0.
                var inserted = list.Insert("Bath");
                Assert.True(inserted.IsSuccessful && inserted.Data > 0, list.What + ": " + inserted.ReasonForFailure);
                Assert.Equal("Bath", list.Select(inserted.Data));
                Assert.True(list.Update(inserted.Data, "Wells").IsSuccessful, list.What);
                Assert.Equal("Wells", list.Select(inserted.Data));
                Assert.True(list.Delete(inserted.Data).IsSuccessful, list.What);
                // Select maps a missing row to null through ?., so after Delete this holds whether
                // the call fails or succeeds with no row.
                Assert.Null(list.Select(inserted.Data));
            }

            // The item-side company list (CompanyList) through V1.
            var company = companies.InsertV1(new Company { Name = "Acme" });
            // InsertV1's Data is the new id, which SelectV1 and UpdateV1 take to find the same
            // row.
            Assert.Equal("Acme", companies.SelectV1(company.Data).Data.Name);
            Assert.True(companies.UpdateV1(new Company { Id = company.Data, Name = "Acme Ltd" }).IsSuccessful);
            Assert.Equal("Acme Ltd", companies.SelectV1(company.Data).Data.Name);
        }

        [Fact]
        public void Name_keyed_V1_services_select_rename_and_delete_by_name()
        {
            var s = NewDatabase();
            var categories = new CategoryBusinessAccessV1(new CategoryDataAccessV1(s));
            var classifications = new ClassificationBusinessAccessV1(new ClassificationDataAccessV1(s));
            var sponsors = new SponserBusinessAccessV1(new SponserDataAccessV1(s));
            // Only the category row goes in through a V1 service. The classification and sponsor
            // rows go in through the id-keyed services, so the V1 reads below must find rows that
            // other services wrote.
            categories.Insert(new Category { Name = "Art" });
            new ClassificationBusinessAccess(new ClassificationDataAccess(s)).Insert(new Classification { Name = "Art" });
            new SponserBusinessAccess(new SponserDataAccess(s)).InsertV1(new Sponser { Name = "Art" });

            // (what, select by name, rename old to new)
            var lists = new (string What, Func<string, Result<string>> Select, Func<string, string, Result<string>> Rename)[]
            {
                ("category", n => Name(categories.Select(n), c => c.Name), (old, n) => categories.Update(new Category { Name = n, HdnName = old })),
                ("classification", n => Name(classifications.Select(n), c => c.Name), (old, n) => classifications.Update(new Classification { Name = n, HdnName = old })),
                ("sponsor", n => Name(sponsors.Select(n), c => c.Name), (old, n) => sponsors.Update(new Sponser { Name = n, HdnName = old })),
            };
            // Update finds the row by HdnName, the old name, and stores Name, the new one. Select
            // takes a name without regard to case: "ART" finds "Art" and gives back the stored
            // spelling through the Name helper.
            foreach (var list in lists)
            {
                Assert.Equal("Art", list.Select("ART").Data);
                var renamed = list.Rename("Art", "Crafts");
                Assert.True(renamed.IsSuccessful, list.What + ": " + renamed.ReasonForFailure);
                Assert.Equal("Crafts", list.Select("Crafts").Data);
                // The old name must no longer be found, so the rename replaced it rather than
                // leaving it behind.
                Assert.False(list.Select("Art").IsSuccessful, list.What);
            }

            // Delete is keyed by name too; afterwards that name can no longer be selected.
            Assert.True(categories.Delete("Crafts").IsSuccessful);
            Assert.False(categories.Select("Crafts").IsSuccessful);
        }

        /// <summary>A bidder and an item, each added through its service.</summary>
        private static (Customer Bidder, Item Item) BidderAndItem(AppSettings s)
        {
            // Paddle 7 and catalogue 101 are the numbers that the bid, other-bid, payment and
            // import tests look these rows up by.
            var bidder = new Customer { FirstName = "Ann", LastName = "Lee", PaddleNumber = 7 };
            var item = new Item { Title = "Weekend cabin", CatalogueNumber = 101, Value1 = 450m };
            // Insert writes the new id back into bidder and item, and callers then use those ids
            // as CustomerId and ItemId.
            Assert.True(new CustomerBusinessAccess(new CustomerDataAccess(s)).Insert(bidder).IsSuccessful);
            Assert.True(new ItemBusinessAccess(new ItemDataAccess(s)).Insert(item).IsSuccessful);
            return (bidder, item);
        }

        [Fact]
        public void Bidders_are_added_read_changed_and_removed()
        {
            var customers = new CustomerBusinessAccess(new CustomerDataAccess(NewDatabase()));
            var bidder = new Customer { FirstName = "Ann", LastName = "Lee", PaddleNumber = 7, City = "Bath" };
            var inserted = customers.Insert(bidder);
            // Insert both returns the new id in Data and stores it in bidder.Id; the two values
            // must agree and be above 0.
            Assert.True(inserted.IsSuccessful && inserted.Data == bidder.Id && bidder.Id > 0, inserted.ReasonForFailure);
            Assert.Equal("Lee", customers.Select(bidder.Id).Data.LastName);
            Assert.Equal(bidder.Id, customers.SelectBidder(7).Data.Id);
            Assert.True(customers.PaddleNumberIsExists(7).Data);
            // The update-time check leaves out the bidder's own row, so its own paddle number does
            // not count as taken.
            Assert.False(customers.UpdatePaddleNumberIsExists(7, bidder.Id).Data);

            bidder.LastName = "Leigh";
            Assert.True(customers.Update(bidder).IsSuccessful);
            // UpdateIfExpress is keyed by paddle number, not by id, and SelectIfExpress reads the
            // flag back for paddle 7.
            Assert.True(customers.UpdateIfExpress(true, 7).IsSuccessful);
            Assert.True(customers.SelectIfExpress(7).Data);
            // With one bidder, flagged just above, both the record total and the express total are
            // 1.
            Assert.Equal(("Leigh", 1, 1), (customers.Select(bidder.Id).Data.LastName, customers.GetTotalRecords().Data, customers.GetIfExpressTotalRecords().Data));

            Assert.True(customers.Delete(bidder.Id).IsSuccessful);
            // A select of a deleted id reports failure rather than success with no data.
            Assert.False(customers.Select(bidder.Id).IsSuccessful);
        }

        [Fact]
        public void Items_are_added_read_changed_and_removed()
        {
            var items = new ItemBusinessAccess(new ItemDataAccess(NewDatabase()));
            var item = new Item { Title = "Weekend cabin", CatalogueNumber = 101, Value1 = 450m };
            var inserted = items.Insert(item);
            Assert.True(inserted.IsSuccessful && inserted.Data == item.Id && item.Id > 0, inserted.ReasonForFailure);
            Assert.Equal("Weekend cabin", items.Select(item.Id).Data.Title);
            // ItemNumberIsExists gives only yes or no, while CatalogueNumberIsExists gives back
            // the matching item.
            Assert.True(items.ItemNumberIsExists(101).Data);
            Assert.Equal(101, items.CatalogueNumberIsExists(101).Data.CatalogueNumber);

            item.Title = "Cabin weekend";
            Assert.True(items.Update(item).IsSuccessful);
            // With one item, numbered 101, GetCatalogMax is 101 and the record count is 1.
            Assert.Equal(("Cabin weekend", 1, 101), (items.Select(item.Id).Data.Title, items.GetTotalRecords().Data, items.GetCatalogMax().Data));

            Assert.True(items.Delete(item.Id).IsSuccessful);
            Assert.False(items.Select(item.Id).IsSuccessful);
        }

        [Fact]
        public void Paddle_and_catalogue_numbers_are_given_in_order_from_the_start_number()
        {
            var s = NewDatabase();
            var customers = new CustomerBusinessAccess(new CustomerDataAccess(s));
            var items = new ItemBusinessAccess(new ItemDataAccess(s));
            // Neither the bidders nor the lots have a number set; the generators below assign
            // them.
            var bidders = new Collection<Customer> { new Customer { FirstName = "Ann", LastName = "Lee" }, new Customer { FirstName = "Bo", LastName = "Ray" } };
            var lots = new Collection<Item> { new Item { Title = "Cabin" }, new Item { Title = "Quilt" } };
            foreach (var bidder in bidders) customers.Insert(bidder);
            foreach (var lot in lots) items.Insert(lot);

            // Numbers go out in collection order from the start number: the bidders get 200 and
            // 201, the lots 500 and 501. Reading them back through Select shows they were stored,
            // not only set on the objects.
            Assert.True(customers.GeneratePaddleNumbers(bidders, 200).IsSuccessful);
            Assert.True(items.GenerateCatalogueNumbers(lots, 500).IsSuccessful);
            Assert.Equal(new[] { 200, 201 }, bidders.Select(b => customers.Select(b.Id).Data.PaddleNumber));
            Assert.Equal(new[] { 500, 501 }, lots.Select(l => items.Select(l.Id).Data.CatalogueNumber));
        }

        [Fact]
        public void Import_rows_without_their_mandatory_data_are_refused_with_the_reason()
        {
            var s = NewDatabase();
            var customers = new CustomerBusinessAccess(new CustomerDataAccess(s));
            var items = new ItemBusinessAccess(new ItemDataAccess(s));
            var otherBids = new OtherBidBusinessAccess(new OtherBidDataAccess(s));
            // Each failing IsValid gives Data false and a message naming the missing fields.
            // Stripping the fixed wording around the list leaves only the names, so "Mandatory
            // data (FirstName) is missing from your import records" becomes "FirstName".
            var reasons = new[]
            {
                customers.IsValid(new Customer()), customers.IsValid(new Customer { LastName = "Lee" }), customers.IsValid(new Customer { FirstName = "Ann" }),
                items.IsValid(new Item()),
                otherBids.IsValid(new OtherBid { Amount = 5m, ItemName = "Raffle" }), otherBids.IsValid(new OtherBid { PaddleNumber = 7, ItemName = "Raffle" }),
                otherBids.IsValid(new OtherBid { PaddleNumber = 7, Amount = 5m }),
            }.Select(r => r.Data ? "valid" : r.ReasonForFailure.Replace("Mandatory data (", "").Replace(") is missing from your import records", ""));
            // The order follows the calls. A customer with no names gives both fields, and one
            // with only a LastName gives FirstName. An OtherBid with PaddleNumber, Amount or
            // ItemName left unset names that field.
            Assert.Equal(new[] { "FirstName & LastName", "FirstName", "LastName", "Title", "PaddleNumber", "Amount", "ItemName" }, reasons);
            // With every mandatory field set, each check gives Data true.
            Assert.True(customers.IsValid(new Customer { FirstName = "Ann", LastName = "Lee" }).Data && items.IsValid(new Item { Title = "Cabin" }).Data
                        && otherBids.IsValid(new OtherBid { PaddleNumber = 7, Amount = 5m, ItemName = "Raffle" }).Data);
        }

        [Fact]
        public void Bids_are_added_read_totalled_changed_and_removed()
        {
            var s = NewDatabase();
            var (bidder, item) = BidderAndItem(s);
            var bids = new BidBusinessAccess(new BidDataAccess(s));
            // The bid refers to the seeded rows by id only; the paddle and catalogue numbers come
            // back only through the read.
            var bid = new Bid { ItemId = item.Id, CustomerId = bidder.Id, Price = 520m, Activity = "Sold" };
            var inserted = bids.Insert(bid);
            Assert.True(inserted.IsSuccessful && inserted.Data == bid.Id && bid.Id > 0, inserted.ReasonForFailure);
            var read = bids.Select(bid.Id).Data;
            // Select joins in the item's catalogue number and title and the bidder's paddle
            // number, so all four fields come from one read.
            Assert.Equal((101, 7, "Weekend cabin", 520m), (read.CatalogueNumber, read.PaddleNumber, read.Title, read.Price));
            Assert.Equal(101, bids.SelectAllBidsBasket(item.Id).Data.Single().CatalogueNumber);

            bid.Price = 600m;
            Assert.True(bids.Update(bid).IsSuccessful);
            // After the update, the single bid's price of 600 is the whole total.
            Assert.Equal((1, 600m), (bids.GetTotalRecords().Data, bids.GetTotalPrice().Data));

            Assert.True(bids.Delete(bid.Id).IsSuccessful);
            Assert.False(bids.Select(bid.Id).IsSuccessful);
        }

        [Fact]
        public void Other_bids_are_added_read_totalled_changed_and_removed()
        {
            var s = NewDatabase();
            BidderAndItem(s);
            var otherBids = new OtherBidBusinessAccess(new OtherBidDataAccess(s));
            // An other bid names its bidder by paddle number, not by id; 7 is the seeded bidder.
            var raffle = new OtherBid { PaddleNumber = 7, Amount = 25m, ItemName = "Raffle ticket", InvoiceValue = "True" };
            var inserted = otherBids.Insert(raffle);
            Assert.True(inserted.IsSuccessful && raffle.Id > 0, inserted.ReasonForFailure);
            // LastName is not set on the other bid; it comes from the bidder found through paddle
            // 7.
            Assert.Equal(("Raffle ticket", "Lee"), (otherBids.Select(raffle.Id).Data.ItemName, otherBids.Select(raffle.Id).Data.LastName));

            raffle.Amount = 30m;
            Assert.True(otherBids.Update(raffle).IsSuccessful);
            Assert.Equal((1, 30m), (otherBids.GetTotalRecords().Data, otherBids.GetTotalPrice().Data));
            Assert.Equal(raffle.Id, otherBids.SelectAllOtherBids().Data.Single().Id);

            Assert.True(otherBids.Delete(raffle.Id).IsSuccessful);
            Assert.False(otherBids.Select(raffle.Id).IsSuccessful);
        }

        [Fact]
        public void Payments_are_added_read_totalled_changed_and_removed()
        {
            var s = NewDatabase();
            var (bidder, _) = BidderAndItem(s);
            var payments = new PaymentBusinessAccess(new PaymentDataAccess(s));
            var payment = new Payment { CustomerId = bidder.Id, Method = "Check", InvoiceNumber = 3, Amount = 520m };
            var inserted = payments.Insert(payment);
            Assert.True(inserted.IsSuccessful && payment.Id > 0, inserted.ReasonForFailure);
            // The payment refers to the bidder by id, and the read gives back that bidder's paddle
            // number, 7.
            Assert.Equal(("Check", 7), (payments.Select(payment.Id).Data.Method, payments.Select(payment.Id).Data.PaddleNumber));

            payment.Amount = 500m;
            Assert.True(payments.Update(payment).IsSuccessful);
            // The only payment, now 500, is the whole total.
            Assert.Equal(500m, payments.GetTotalPrice().Data);
            Assert.Equal(payment.Id, payments.SelectAllPayments().Data.Single().Id);

            Assert.True(payments.Delete(payment.Id).IsSuccessful);
            Assert.False(payments.Select(payment.Id).IsSuccessful);
        }

        /// <summary>Runs an import, closing the message box it shows ("… records imported successfully") from a timer.</summary>
        private static Result<int> Imported(Func<Result<int>> import)
        {
            // A WinForms timer ticks on the thread that runs the import, so ticks still run while
            // the import waits on the box it shows. Each tick closes every open form. ToList takes
            // a copy first because closing a form changes Application.OpenForms while it is being
            // walked. Leaving the using block disposes the timer.
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += (sender, e) => { foreach (Form box in Application.OpenForms.Cast<Form>().ToList()) box.Close(); };
                timer.Start();
                return import();
            }
        }

        [Fact]
        public void Imports_add_what_the_exports_wrote()
        {
            var s = NewDatabase();
            var (bidder, item) = BidderAndItem(s);
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "business-" + Guid.NewGuid().ToString("N"))).FullName;
            var customers = new CustomerBusinessAccess(new CustomerDataAccess(s));
            var items = new ItemBusinessAccess(new ItemDataAccess(s));
            var bids = new BidBusinessAccess(new BidDataAccess(s));
            var otherBids = new OtherBidBusinessAccess(new OtherBidDataAccess(s));
            var payments = new PaymentBusinessAccess(new PaymentDataAccess(s));
            // Both counters pass by ref through every ImportAll and add up. inserts is 1 after
            // attendees, 2 after items, 3 after bids, 4 after other bids and 5 after payments.
            // updates stays 0 because every imported row is new.
            int updates = 0, inserts = 0;
            try
            {
                string file = Path.Combine(folder, "attendees.xlsx");
                // Each block writes one record to a spreadsheet with ExportAll, reads it back with
                // SelectAll(file) and imports what was read, so each import must accept its own
                // export's layout.
                Assert.True(customers.ExportAll(new Collection<Customer> { new Customer { FirstName = "Bo", LastName = "Ray", PaddleNumber = 8 } }, file, false).IsSuccessful);
                Assert.True(customers.ImportAll(customers.SelectAll(file).Data, ref updates, ref inserts).IsSuccessful);
                Assert.Equal(("Ray", 1), (customers.SelectBidder(8).Data.LastName, inserts));

                file = Path.Combine(folder, "items.xlsx");
                Assert.True(items.ExportAll(new Collection<Item> { new Item { Title = "Quilt", CatalogueNumber = 102 } }, file, false).IsSuccessful);
                Assert.True(items.ImportAll(items.SelectAll(file).Data, ref updates, ref inserts).IsSuccessful);
                Assert.Equal(("Quilt", 2), (items.SelectCatalogueNumber(102).Data.Title, inserts));

                file = Path.Combine(folder, "bids.xlsx");
                // The exported bid holds only catalogue 101 and paddle 7, and the import must
                // resolve them to the seeded item's and bidder's ids.
                Assert.True(bids.ExportAllNew(new Collection<Bid> { new Bid { CatalogueNumber = 101, PaddleNumber = 7, Price = 320m } }, file, false).IsSuccessful);
                var read = bids.SelectAll(file).Data;
                // Only the bid, other-bid and payment imports run through Imported; the attendee
                // and item imports above run without it.
                Assert.True(Imported(() => bids.ImportAll(read, ref updates, ref inserts)).IsSuccessful);
                Assert.Equal((item.Id, bidder.Id, 320m, 3), (bids.SelectAllBids().Data.Single().ItemId, bids.SelectAllBids().Data.Single().CustomerId, bids.GetTotalPrice().Data, inserts));

                file = Path.Combine(folder, "other.xlsx");
                new ReceiptBusinessAccess(new ReceiptDataAccess(s)).Insert(new Receipt { ItemName = "Raffle ticket", Amount = 25m });
                Assert.True(otherBids.ExportAll(new Collection<OtherBid> { new OtherBid { PaddleNumber = 7, Amount = 25m, ItemName = "Raffle ticket", InvoiceValue = "" } }, file, false).IsSuccessful);
                var readOther = otherBids.SelectAll(file).Data;
                Assert.True(Imported(() => otherBids.ImportAll(readOther, ref updates, ref inserts)).IsSuccessful);
                Assert.Equal((25m, 4), (otherBids.GetTotalPrice().Data, inserts));

                file = Path.Combine(folder, "payments.xlsx");
                Assert.True(payments.ExportAll(new Collection<Payment> { new Payment { PaddleNumber = 7, Amount = 320m, Method = "Cash", InvoiceNumber = 1 } }, file, false).IsSuccessful);
                var readPayments = payments.SelectAll(file).Data;
                Assert.True(Imported(() => payments.ImportAll(readPayments, ref updates, ref inserts)).IsSuccessful);
                // The payment's paddle 7 resolves to the seeded bidder's id. Five inserts with no
                // updates show that every import added a row.
                Assert.Equal((320m, bidder.Id, 5, 0), (payments.GetTotalPrice().Data, payments.SelectAllPayments().Data.Single().CustomerId, inserts, updates));
            }
            finally
            {
                // Removes the spreadsheets even when an assertion fails; the database copy stays
                // in the temp folder.
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// Maps a Result&lt;T&gt; to a Result&lt;string&gt;, so the three services can share one
        /// tuple type. On failure, Data is null and name is never called, so a missing row never
        /// reaches the lambda.
        /// </summary>
        private static Result<string> Name<T>(Result<T> result, Func<T, string> name)
        {
            return new Result<string> { IsSuccessful = result.IsSuccessful, Data = result.IsSuccessful ? name(result.Data) : null };
        }
    }
}
