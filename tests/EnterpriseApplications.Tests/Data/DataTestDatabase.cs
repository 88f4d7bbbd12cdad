using System;
using System.IO;
using LantaLor.BusinessObjects;
using LantaLor.Data.Example;
using LantaLor.DataAccessLayer;

namespace EnterpriseApplications.Tests.Data
{
    /// <summary>A new LantaLor database for one test, made as the example makes it, with an item and a bidder that
    /// the bids, other bids and payments point at.</summary>
    internal sealed class DataTestDatabase
    {
        public readonly AppSettings Settings = LantaLorDatabase.Create(Path.Combine(Path.GetTempPath(), "lantalor-" + Guid.NewGuid().ToString("N") + ".mdb"));
        public readonly Item Item = new Item { Title = "Weekend cabin", CatalogueNumber = 101, Value1 = 450m, IfSurcharge = true };
        public readonly Customer Bidder = new Customer { FirstName = "Ann", LastName = "Lee", PaddleNumber = 7 };

        public DataTestDatabase()
        {
            using (var items = new ItemDataAccess(Settings)) items.Insert(Item);
            using (var customers = new CustomerDataAccess(Settings)) customers.Insert(Bidder);
        }

        /// <summary>The event record with every text set, as the company screen saves it.</summary>
        public static Company Company(string name, decimal surcharge) => new Company
        {
            Name = name, Address1 = "1 Park Road", Address2 = "", City = "Springfield", State = "IL", Zip = "62701", Phone = "555-0100",
            TaxStatement = "", TaxId = "", CheckPayable = name, EventName = "Gala", EventDate = "2026-05-01", SurchargeTitle = "Tax",
            Surcharge = surcharge, DefaultPercentage = 0m
        };

        public static BidPagedSearchCriteria All => new BidPagedSearchCriteria { PageNumber = 1, PageSize = -1 };
    }
}
