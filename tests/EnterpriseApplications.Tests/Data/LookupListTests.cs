/*
 * Tests the lookup-list data access classes against a new database for each test, pairing each
 * with its V1 class where there is one. Ok fails with ReasonForFailure as the message, so a failed
 * write shows why. All builds criteria that ask for one whole list, chosen by PageVal. An insert
 * that differs only in case still reports success, but the lists read afterwards show that no row
 * was added. Cities, states and zip codes each keep two lists apart through the plain and V1
 * methods. The last test covers the custom field captions per module.
 */
using System.Linq;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer;
using Xunit;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>The lookup lists (categories, classifications, types, sponsors, cities, states, zip codes) and the
    /// custom field captions, through 004's own classes. Duplicate checks compare text case-insensitively.</summary>
    [Collection("WinForms")]
    public class LookupListTests
    {
        /// <summary>
        /// The second argument of Assert.True is the message xUnit shows when the check fails.
        /// </summary>
        private static void Ok<T>(Result<T> result) => Assert.True(result.IsSuccessful, result.ReasonForFailure);
        private static T[] Page<T>(PagedCollectionResult<T> result) => result.Data.ToArray();
        /// <summary>
        /// The new() constraint lets one helper build any criteria type derived from
        /// BasePagedSearchCriteria. PageSize -1 is what these tests use to get a whole list.
        /// </summary>
        private static TCriteria All<TCriteria>(int pageVal) where TCriteria : LantaLor.BusinessObjects.Abstracts.BasePagedSearchCriteria, new() =>
            new TCriteria { PageNumber = 1, PageSize = -1, PageVal = pageVal };

        [Fact]
        public void Categories_are_added_once_listed_renamed_and_deleted()
        {
            var db = new DataTestDatabase();
            using (var categories = new CategoryDataAccess(db.Settings))
            using (var categoriesByName = new CategoryDataAccessV1(db.Settings))
            {
                var dining = new Category { Name = "Dining" };
                var travel = new Category { Name = "Travel" };
                // One row goes in through each class, and both rows come back from
                // categories.SelectAll: the two classes write the same list.
                Ok(categoriesByName.Insert(dining));
                Ok(categories.Insert(travel));
                // The call reports success, but the list read next still holds only the Dining and
                // Travel ids.
                Ok(categories.Insert(new Category { Name = "TRAVEL" }));
                // Ordering by name gives Dining before Travel, which fixes the order of the
                // expected ids.
                Assert.Equal(new[] { dining.Id, travel.Id }, categories.SelectAll().Data.OrderBy(c => c.Name).Select(c => c.Id));
                Assert.NotEqual(dining.Id, travel.Id);
                Assert.Equal(new[] { "Dining", "Travel" }, Page(categories.SelectAll(All<CategoryPagedSearchCriteria>(1))).Select(c => c.Name).OrderBy(n => n));
                Assert.True(categories.Exists(new Category { Name = "dining" }).Data);
                Assert.True(categories.IsTagExists("travel").Data);

                travel.Name = "Trips";
                // Update finds the row by its Id; the V1 class then reads it back by name.
                Ok(categories.Update(travel));
                Assert.Equal("Trips", categoriesByName.Select("Trips").Data.Name);
                // The V1 Update finds the row by HdnName, the old name, and renames it to Name, so
                // Trips becomes Holidays.
                Ok(categoriesByName.Update(new Category { Name = "Holidays", HdnName = "Trips" }));
                // The result of this Delete is not checked; the failed SelectAll below is what
                // shows both rows are gone.
                categories.Delete("Holidays");
                Ok(categoriesByName.Delete("Dining"));
                // With the list empty, SelectAll reports failure instead of success with no rows.
                Assert.False(categories.SelectAll().IsSuccessful);
            }
        }

        [Fact]
        public void Classifications_types_and_sponsors_are_added_once_and_listed()
        {
            var db = new DataTestDatabase();
            using (var classifications = new ClassificationDataAccess(db.Settings))
            using (var classificationsByName = new ClassificationDataAccessV1(db.Settings))
            {
                var silver = new Classification { Name = "Silver" };
                var gold = new Classification { Name = "Gold" };
                Ok(classifications.Insert(silver));
                Ok(classifications.Insert(gold));
                // "gold" matches Gold apart from case, so no row is added, as the id list below
                // confirms.
                Ok(classifications.Insert(new Classification { Name = "gold" }));
                // Ordered by name, Gold comes before Silver, so Gold's id comes first.
                Assert.Equal(new[] { gold.Id, silver.Id }, classifications.SelectAll().Data.OrderBy(c => c.Name).Select(c => c.Id));
                Assert.NotEqual(gold.Id, silver.Id);
                Assert.True(classifications.Exists(new Classification { Name = "GOLD" }).Data);
                Assert.True(classifications.IsTagExists("GOLD").Data);
                Assert.Equal(new[] { "Gold", "Silver" }, Page(classifications.SelectAll(All<ClassificationPagedSearchCriteria>(2))).Select(c => c.Name).OrderBy(n => n));
                // Both classification classes read the same rows from the PageVal 2 list.
                Assert.Equal(new[] { "Gold", "Silver" }, Page(classificationsByName.SelectAll(All<ClassificationPagedSearchCriteria>(2))).Select(c => c.Name).OrderBy(n => n));
                // The rename goes through HdnName, as with categories: Gold becomes Platinum.
                Ok(classificationsByName.Update(new Classification { Name = "Platinum", HdnName = "Gold" }));
                Assert.Equal("Platinum", classificationsByName.Select("Platinum").Data.Name);
                classifications.Delete("Platinum");
                classifications.Delete("Silver");
                // Both rows are deleted by name, so the unpaged list fails as empty.
                Assert.False(classifications.SelectAll().IsSuccessful);
            }
            using (var types = new TypeDataAccess(db.Settings))
            {
                var live = new LantaLor.BusinessObjects.Type { Name = "Live" }; // "Basket" is there from the upgrade
                Ok(types.Insert(live));
                Ok(types.Insert(new LantaLor.BusinessObjects.Type { Name = "LIVE" }));
                Assert.True(types.Exists(new LantaLor.BusinessObjects.Type { Name = "live" }).Data);
                // The list holds exactly Basket and Live, so neither "LIVE" nor the
                // case-insensitive probe added a row.
                Assert.Equal(new[] { "Basket", "Live" }, types.SelectAll().Data.Select(t => t.Name).OrderBy(n => n));
            }
            using (var sponsors = new SponserDataAccess(db.Settings))
            using (var sponsorsByName = new SponserDataAccessV1(db.Settings))
            {
                // The plain sponsor class inserts through InsertV1, and IsTagExists then finds the
                // name regardless of case.
                Ok(sponsors.InsertV1(new Sponser { Name = "Gold Table" }));
                Assert.True(sponsors.IsTagExists("GOLD TABLE").Data);
                Assert.Equal(new[] { "Gold Table" }, Page(sponsors.SelectAll(All<SponserPagedSearchCriteria>(2))).Select(s => s.Name));
                // The sponsor V1 class also renames by HdnName.
                Ok(sponsorsByName.Update(new Sponser { Name = "Silver Table", HdnName = "Gold Table" }));
                Assert.Equal("Silver Table", sponsorsByName.Select("Silver Table").Data.Name);
                sponsors.Delete("Silver Table");
                // The unchecked Delete is confirmed here: the renamed sponsor's name is no longer
                // found.
                Assert.False(sponsors.IsTagExists("Silver Table").Data);
            }
        }

        [Fact]
        public void Cities_states_and_zip_codes_keep_item_and_attendee_lists_apart()
        {
            var db = new DataTestDatabase();
            using (var cities = new CityDataAccess(db.Settings))
            {
                var itemCity = new City { Name = "Springfield" };
                var attendeeCity = new City { Name = "Shelbyville" };
                Ok(cities.Insert(itemCity));
                Ok(cities.InsertV1(attendeeCity));
                Assert.Equal(new[] { "Springfield" }, Page(cities.SelectAll(All<CityPagedSearchCriteria>(1))).Select(c => c.Name));
                Assert.Equal(new[] { "Shelbyville" }, Page(cities.SelectAll(All<CityPagedSearchCriteria>(2))).Select(c => c.Name));
                // SelectAll with no criteria returns only the list that Insert fills, not the one
                // InsertV1 fills.
                Assert.Equal(new[] { "Springfield" }, cities.SelectAll().Data.Select(c => c.Name));
                Assert.True(cities.IsTagExists("SPRINGFIELD", 0).Data);
                // Passing the row's own id leaves it out of the check, so its own name counts as
                // free.
                Assert.False(cities.IsTagExists("Springfield", itemCity.Id).Data);
                Assert.True(cities.IsTagExistsV1("shelbyville", 0).Data);
                // This Exists overload takes a Repository that the caller opens on the same
                // database file.
                using (var repository = new LantaLor.DataAccessLayer.OleDb.Repository(db.Settings.Mdb))
                {
                    Assert.True(cities.Exists(repository, new City { Name = "springfield" }).Data);
                    Assert.False(cities.Exists(repository, new City { Name = "Ogdenville" }).Data);
                }
                itemCity.Name = "Capital City";
                attendeeCity.Name = "Ogdenville";
                Ok(cities.Update(itemCity));
                // Update and UpdateV1 each change the row in their own list, and Select and
                // SelectV1 read them back by id.
                Ok(cities.UpdateV1(attendeeCity));
                Assert.Equal("Capital City", cities.Select(itemCity.Id).Data.Name);
                Assert.Equal("Ogdenville", cities.SelectV1(attendeeCity.Id).Data.Name);
                Ok(cities.Delete(itemCity.Id));
                Ok(cities.DeleteV1(attendeeCity.Id));
                // After both deletes the old item city is no longer found.
                Assert.False(cities.IsTagExists("Capital City", 0).Data);
            }
            using (var states = new StateDataAccess(db.Settings))
            {
                var itemState = new State { Name = "IL" };
                var attendeeState = new State { Name = "WI" };
                Ok(states.Insert(itemState));
                Ok(states.InsertV1(attendeeState));
                Assert.Equal(new[] { "IL" }, Page(states.SelectAll(All<StatePagedSearchCriteria>(1))).Select(s => s.Name));
                Assert.Equal(new[] { "WI" }, Page(states.SelectAll(All<StatePagedSearchCriteria>(2))).Select(s => s.Name));
                Assert.Equal(new[] { "IL" }, states.SelectAll().Data.Select(s => s.Name));
                Assert.True(states.IsTagExistsV1("il", 0).Data); // for states V1 checks the item list
                // Unlike cities, the plain IsTagExists finds the state added through InsertV1.
                Assert.True(states.IsTagExists("wi", 0).Data);
                itemState.Name = "IN";
                Ok(states.Update(itemState));
                Assert.Equal("IN", states.Select(itemState.Id).Data.Name);
                Ok(states.Delete(itemState.Id));
                Ok(states.DeleteV1(attendeeState.Id));
                // After DeleteV1 the attendee state is no longer found.
                Assert.False(states.IsTagExists("WI", 0).Data);
            }
            using (var zipCodes = new ZipCodeDataAccess(db.Settings))
            {
                var itemZip = new ZipCode { Name = "10001" };
                Ok(zipCodes.Insert(itemZip));
                // Zip codes follow the same split: PageVal 1 lists what Insert added.
                Assert.Equal(new[] { "10001" }, Page(zipCodes.SelectAll(All<StatePagedSearchCriteria>(1))).Select(z => z.Name));
                itemZip.Name = "10002";
                Ok(zipCodes.Update(itemZip));
                Assert.Equal("10002", zipCodes.Select(itemZip.Id).Data.Name);
                Ok(zipCodes.Delete(itemZip.Id));
                // Deleting the only item zip code leaves that list empty, so the paged read fails.
                Assert.False(zipCodes.SelectAll(All<StatePagedSearchCriteria>(1)).IsSuccessful);

                var zip = new ZipCode { Name = "62701" };
                Ok(zipCodes.InsertV1(zip));
                Assert.Equal(new[] { "62701" }, Page(zipCodes.SelectAll(All<StatePagedSearchCriteria>(2))).Select(z => z.Name));
                // The unpaged SelectAll returns the InsertV1 zip code here, while for cities and
                // states it returned the Insert rows.
                Assert.Equal(new[] { "62701" }, zipCodes.SelectAll().Data.Select(z => z.Name));
                Assert.True(zipCodes.IsTagExistsV1("62701", 0).Data);
                // As with cities, passing the row's own id leaves it out of the check.
                Assert.False(zipCodes.IsTagExistsV1("62701", zip.Id).Data);
                zip.Name = "62702";
                Ok(zipCodes.UpdateV1(zip));
                Assert.Equal("62702", zipCodes.SelectV1(zip.Id).Data.Name);
                Ok(zipCodes.DeleteV1(zip.Id));
                // After the update and delete, neither the old nor the new zip code name is found.
                Assert.False(zipCodes.IsTagExistsV1("62702", 0).Data);
            }
        }

        [Fact]
        public void Custom_field_captions_are_updated_and_read_per_module()
        {
            var db = new DataTestDatabase();
            using (var customFields = new CustomFieldDataAccess(db.Settings))
            {
                // Captions are stored per module row; Id 2 is the Attendees row that this update
                // writes.
                var attendees = new CustomField { Id = 2, ModuleName = "Attendees", CustomField1 = "Diet", CustomField2 = "Table host", CustomField3 = "", CustomField4 = "" };
                // Update's Data is expected to be 1 for this single changed row.
                Assert.Equal(1, customFields.Update(attendees).Data);
                // SelectAllCustomField returns one CustomField, not a list, and here it carries
                // the Attendees captions just saved.
                Assert.Equal("Diet", customFields.SelectAllCustomField().Data.CustomField1);
                Assert.Equal("Table host", customFields.Select(2).Data.CustomField2);
                // Row 1 was not written, so its first caption is still null.
                Assert.Null(customFields.Select(1).Data.CustomField1);
            }
        }
    }
}
