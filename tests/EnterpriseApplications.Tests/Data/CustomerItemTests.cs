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
                Assert.Equal(new object[] { "Stone", 8, true }, new object[] { customers.Select(customer.Id).Data.LastName, customers.Select(customer.Id).Data.PaddleNumber, customers.Select(customer.Id).Data.IfExpress });
                Assert.Equal(new[] { 7, 8 }, customers.SelectAll().Data.Select(c => c.PaddleNumber).OrderBy(p => p));
                Assert.True(customers.PaddleNumberIsExists(8).Data);

                customer.LastName = "Stonebridge";
                Assert.True(customers.Update(customer).IsSuccessful);
                Assert.Equal("Stonebridge", customers.Select(customer.Id).Data.LastName);
                Assert.True(customers.Delete(customer.Id).IsSuccessful);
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
                Assert.Equal(new[] { 101, 102 }, items.SelectAll().Data.Select(i => i.CatalogueNumber).OrderBy(n => n));
                Assert.True(items.ItemNumberIsExists(102).Data);

                item.Title = "Patchwork quilt";
                Assert.True(items.Update(item).IsSuccessful);
                Assert.Equal("Patchwork quilt", items.Select(item.Id).Data.Title);
                Assert.True(items.Delete(item.Id).IsSuccessful);
                Assert.False(items.ItemNumberIsExists(102).Data);
            }
        }
    }
}
