/*
 * Tests the bidder (Customer) and catalogue item data access classes against a fresh test database
 * for each test. The database is seeded with bidder paddle 7 and item 101. Each entity goes
 * through insert, read, existence check, update and delete, with the Id assigned by Insert carried
 * through the later calls. The paging test adds five rows of each kind. It then reads them back
 * four at a time and checks the order, the page sizes and the overall row count.
 */
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
using Xunit;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>Bidders (Customers) and catalogue items, through 004's own classes.</summary>
    [Collection("WinForms")]
    public class CustomerItemTests
    {
        [Fact]
        public void Customer_is_inserted_read_checked_updated_and_deleted()
        {
            var db = new DataTestDatabase();
            using (var customers = new CustomerDataAccess(db.Settings))
            {
                var customer = new Customer { FirstName = "Bob", LastName = "Stone", PaddleNumber = 8, Classification = "Gold", IfExpress = true };
                Assert.True(customers.Insert(customer).IsSuccessful);
                // Select is called once per field, and all three reads must agree with what was
                // inserted.
                Assert.Equal(new object[] { "Stone", 8, true }, new object[] { customers.Select(customer.Id).Data.LastName, customers.Select(customer.Id).Data.PaddleNumber, customers.Select(customer.Id).Data.IfExpress });
                // The list holds the seeded paddle 7 plus the new 8. It is sorted before comparing
                // because SelectAll's order is not asserted.
                Assert.Equal(new[] { 7, 8 }, customers.SelectAll().Data.Select(c => c.PaddleNumber).OrderBy(p => p));
                Assert.True(customers.PaddleNumberIsExists(8).Data);

                customer.LastName = "Stonebridge";
                Assert.True(customers.Update(customer).IsSuccessful);
                Assert.Equal("Stonebridge", customers.Select(customer.Id).Data.LastName);
                Assert.True(customers.Delete(customer.Id).IsSuccessful);
                // The paddle check is by number, so it must turn false once the row is deleted.
                Assert.False(customers.PaddleNumberIsExists(8).Data);
            }
        }

        [Fact]
        public void Item_is_inserted_read_checked_updated_and_deleted()
        {
            var db = new DataTestDatabase();
            using (var items = new ItemDataAccess(db.Settings))
            {
                var item = new Item { Title = "Quilt", CatalogueNumber = 102, Value1 = 80m, Category = "Crafts" };
                Assert.True(items.Insert(item).IsSuccessful);
                Assert.Equal(new object[] { "Quilt", 102, 80m }, new object[] { items.Select(item.Id).Data.Title, items.Select(item.Id).Data.CatalogueNumber, items.Select(item.Id).Data.Value1 });
                // Again the seeded 101 plus the new 102, sorted before comparing.
                Assert.Equal(new[] { 101, 102 }, items.SelectAll().Data.Select(i => i.CatalogueNumber).OrderBy(n => n));
                Assert.True(items.ItemNumberIsExists(102).Data);

                item.Title = "Patchwork quilt";
                Assert.True(items.Update(item).IsSuccessful);
                Assert.Equal("Patchwork quilt", items.Select(item.Id).Data.Title);
                Assert.True(items.Delete(item.Id).IsSuccessful);
                Assert.False(items.ItemNumberIsExists(102).Data);
            }
        }

        [Fact]
        public void Items_and_bidders_are_read_a_page_at_a_time()
        {
            var db = new DataTestDatabase();
            using (var items = new ItemDataAccess(db.Settings))
            using (var customers = new CustomerDataAccess(db.Settings))
            {
                // Adds items 102 to 106 and paddles 8 to 12, so each table holds six rows together
                // with the seeded one.
                for (int i = 1; i <= 5; i++)
                {
                    items.Insert(new Item { Title = "Lot " + i, CatalogueNumber = 101 + i });
                    customers.Insert(new Customer { FirstName = "Bidder", LastName = "No " + i, PaddleNumber = 7 + i });
                }
                PagedCollectionResult<Item> itemPage(int n) => items.SelectAllNew(new ItemPagedSearchCriteria { PageNumber = n, PageSize = 4 });
                // Bidders are paged with ItemPagedSearchCriteria, the same criteria type the items
                // use.
                PagedCollectionResult<Customer> bidderPage(int n) => customers.SelectAllNew(new ItemPagedSearchCriteria { PageNumber = n, PageSize = 4 });
                // Rows come back in descending order across pages. Page 1 holds 106 to 103, and
                // page 2 holds the remaining 102 and 101.
                Assert.Equal(new[] { 106, 105, 104, 103, 102, 101 }, itemPage(1).Data.Concat(itemPage(2).Data).Select(i => i.CatalogueNumber));
                Assert.Equal(new[] { 12, 11, 10, 9, 8, 7 }, bidderPage(1).Data.Concat(bidderPage(2).Data).Select(c => c.PaddleNumber));
                // Page 1 is full at 4 rows and page 2 holds the last 2. TotalRows reports all 6
                // rows, not just the page's share.
                Assert.Equal(new[] { 4, 2, 6, 4, 2, 6 }, new[] { itemPage(1).Data.Count, itemPage(2).Data.Count, itemPage(2).TotalRows, bidderPage(1).Data.Count, bidderPage(2).Data.Count, bidderPage(2).TotalRows });
            }
        }
    }
}
