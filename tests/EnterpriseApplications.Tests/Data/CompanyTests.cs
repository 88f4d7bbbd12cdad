/*
 * Checks the company data access against a new database for each test. The first test covers the
 * event record through Insert, Exists, Update and Select. The second covers the two company lists
 * reached through the V1 and V2 methods. It also stores an item and a bidder that name a company,
 * to show how the merged company lists treat a name that appears in more than one place. Each
 * CompanyDataAccess is opened in a using block, so it is disposed when its test ends.
 */
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
using Xunit;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>The event record (Company) and the item-donor and attendee company lists, through 004's own classes.</summary>
    [Collection("WinForms")]
    public class CompanyTests
    {
        [Fact]
        public void Event_company_is_inserted_read_checked_and_updated()
        {
            var db = new DataTestDatabase();
            using (var companies = new CompanyDataAccess(db.Settings))
            {
                // Company fills every text field, so the read-back below can compare EventDate
                // against the value Company sets.
                var company = DataTestDatabase.Company("Friends of the Park", 0.08m);
                // Insert is expected to set company.Id; Update and Select below find the row by
                // that id.
                Assert.True(companies.Insert(company).IsSuccessful);
                // The probe has an uppercase name and a zero surcharge, yet it is found: Exists
                // matches the stored name regardless of case and ignores the surcharge.
                Assert.True(companies.Exists(DataTestDatabase.Company("FRIENDS OF THE PARK", 0m)).Data);

                company.EventName = "Spring Gala";
                company.Surcharge = 0.1m;
                Assert.True(companies.Update(company).IsSuccessful);
                var read = companies.Select(company.Id).Data;
                // All four fields are compared as one array, so a single failing assertion shows
                // every value that was read.
                Assert.Equal(new object[] { "Friends of the Park", "Spring Gala", "2026-05-01", 0.1m }, new object[] { read.Name, read.EventName, read.EventDate, read.Surcharge });

                // A name with an apostrophe is stored as typed.
                var hall = DataTestDatabase.Company("St. Mary's Hall", 0m);
                // An apostrophe ends a quoted string in SQL text, so this round trip shows the
                // name is saved and read back unchanged.
                Assert.True(companies.Insert(hall).IsSuccessful);
                Assert.Equal("St. Mary's Hall", companies.Select(hall.Id).Data.Name);
            }
        }

        [Fact]
        public void Item_and_attendee_company_lists_keep_their_own_rows()
        {
            var db = new DataTestDatabase();
            using (var companies = new CompanyDataAccess(db.Settings))
            {
                var donor = new Company { Name = "Acme Tools" };
                var employer = new Company { Name = "City Bank" };
                // InsertV1 and InsertV2 write to separate lists; each Select call below reads back
                // only the row its matching insert added.
                Assert.True(companies.InsertV1(donor).IsSuccessful);
                Assert.True(companies.InsertV2(employer).IsSuccessful);
                Assert.Equal("Acme Tools", companies.SelectV1(donor.Id).Data.Name);
                Assert.Equal("City Bank", companies.SelectV2(employer.Id).Data.Name);
                // A donor company that is also on an item is listed once, with the item's address.
                using (var items = new ItemDataAccess(db.Settings))
                {
                    Assert.True(items.Insert(new Item { Title = "Toolbox", CatalogueNumber = 102, Company = "Acme Tools", Address1 = "3 Mill Rd" }).IsSuccessful);
                    // The donor was inserted with no address, so "3 Mill Rd" can only have come
                    // from the item's row.
                    Assert.Equal(new[] { "Acme Tools:3 Mill Rd" }, items.SelectAllItemCompany().Data.Select(c => c.Name + ":" + c.Address1));
                }
                // These tests use PageSize -1 to get a whole list. PageVal picks which list: 1
                // returns what InsertV1 added and 2 returns what InsertV2 added.
                Assert.Equal(new[] { "Acme Tools" }, companies.SelectAll(new CompanyPagedSearchCriteria { PageNumber = 1, PageSize = -1, PageVal = 1 }).Data.Select(c => c.Name));
                Assert.Equal(new[] { "City Bank" }, companies.SelectAll(new CompanyPagedSearchCriteria { PageNumber = 1, PageSize = -1, PageVal = 2 }).Data.Select(c => c.Name));
                // A bidder's company that is also on the attendee list is listed once, with the bidder's address.
                using (var customers = new CustomerDataAccess(db.Settings))
                {
                    Assert.True(customers.Insert(new Customer { FirstName = "Bo", LastName = "Ray", PaddleNumber = 8, Company = "City Bank", Address1 = "2 Main St" }).IsSuccessful);
                    Assert.Equal(new[] { "City Bank:2 Main St" }, customers.CompanySelectAll().Data.Select(c => c.Name + ":" + c.Address1));
                }

                // IsTagExists searches the V1 list regardless of case. Its second argument is an
                // id to leave out, so the donor's own id makes its own name count as free, as when
                // a row is edited.
                Assert.True(companies.IsTagExists("ACME TOOLS", 0).Data);
                Assert.False(companies.IsTagExists("Acme Tools", donor.Id).Data);
                Assert.True(companies.IsTagExistsV1("city bank", 0).Data);
                // IsTagExistsV1 searches only the V2 list, so the donor's name is not found there.
                Assert.False(companies.IsTagExistsV1("Acme Tools", 0).Data);

                donor.Name = "Acme Hardware";
                employer.Name = "City Savings";
                Assert.True(companies.UpdateV1(donor).IsSuccessful);
                Assert.True(companies.UpdateV2(employer).IsSuccessful);
                Assert.Equal("Acme Hardware", companies.SelectV1(donor.Id).Data.Name);
                Assert.Equal("City Savings", companies.SelectV2(employer.Id).Data.Name);

                // Delete empties the V1 list and DeleteV1 the V2 list; the suffixes do not pair
                // the same way across insert, update and delete.
                Assert.True(companies.Delete(donor.Id).IsSuccessful);
                Assert.True(companies.DeleteV1(employer.Id).IsSuccessful);
                Assert.False(companies.IsTagExists("Acme Hardware", 0).Data);
                Assert.False(companies.IsTagExistsV1("City Savings", 0).Data);
            }
        }
    }
}
