/*
 * Writes one fixed sample auction into a LantaLor database through Repository, one parameterised
 * INSERT at a time. Fill keeps a single repository open and runs the statements in a fixed order:
 * the Company row, then Customers and Items, then Bids, NonCatalog purchases and Payments. Bid and
 * Payment find ItemID and CustomerID by catalogue and paddle number with INSERT ... SELECT, so the
 * rows they point at must already exist. Every statement goes through Insert, which binds its
 * values as @p0, @p1 and so on in the order given; Execute runs one such statement on a repository
 * of its own.
 */
using System;
using System.Linq;
using LantaLor.DataAccessLayer.OleDb;

namespace LantaLor.Reports.Example
{
    /// <summary>
    /// A small auction evening written into a LantaLor database: the organisation (10 % surcharge on surcharged
    /// items), three attendees, four catalogue items (three with a winning bid), other purchases (NonCatalog) and
    /// payments by each method.
    /// Anna (paddle 101, express): bids 400 (surcharged, tax 40) + 120, other purchase 50 → 610 due;
    /// paid 100 cash + 200 check + 150 credit card = 450; balance 160.
    /// Ben (102): bid 90, other purchase 100 → 190 due; paid 90 by credit card. Carla (103): other purchase 25.
    /// </summary>
    public static class SampleEvent
    {
        public static void Fill(string connectionString)
        {
            // One repository serves every statement below and is disposed at the end of the using
            // block, also when a statement throws.
            using (var repository = new Repository(connectionString))
            {
                // The fourteen values follow the column list one to one, @p0 to @p13; the event
                // date goes in as text and the surcharge rate as the decimal 0.1.
                Insert(repository, "INSERT INTO Company (Organization, Address1, City, State, Zip, Phone, TaxStatement, TaxID, CheckPayable, EventName, EventDate, SurchargeTitle, Surcharge, DefaultPercentage) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13)",
                    "Riverside School Foundation", "12 Elm Street", "Springfield", "IL", "62701", "555-0100",
                    "Your gift is tax deductible.", "12-3456789", "Riverside School", "Spring Gala", "04/18/2026", "Sales Tax", 0.1m, 0m);

                // Paddle numbers 101, 102 and 103 are the keys that Bid, Payment and the
                // NonCatalog rows use for these customers, so they must stay distinct: a duplicate
                // paddle would make each INSERT ... SELECT below write one row per matching
                // customer.
                Insert(repository, "INSERT INTO Customers (Title, FirstName, LastName, MiddleName, PartnerTitle, PartnerFirstName, PartnerLastName, PaddleNumber, TableNumber, Classification, Sponsor, IfExpress, Address1, Address2, City, State, Zip, Email) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)",
                    "Ms.", "Anna", "Smith", "J", "Mr.", "Tom", "Smith", 101, "1", "Parent", "Gold", true, "4 Oak Road", "", "Springfield", "IL", "62701", "anna@example.org");
                Insert(repository, "INSERT INTO Customers (Title, FirstName, LastName, MiddleName, PartnerTitle, PartnerFirstName, PartnerLastName, PaddleNumber, TableNumber, Classification, Sponsor, IfExpress, Address1, Address2, City, State, Zip, Email) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)",
                    "Mr.", "Ben", "Jones", "K", "", "", "", 102, "2", "Teacher", "Silver", false, "9 Pine Lane", "Apt 3", "Springfield", "IL", "62702", "ben@example.org");
                Insert(repository, "INSERT INTO Customers (Title, FirstName, LastName, MiddleName, PartnerTitle, PartnerFirstName, PartnerLastName, PaddleNumber, TableNumber, Classification, Sponsor, IfExpress, Address1, Address2, City, State, Zip, Email) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8, @p9, @p10, @p11, @p12, @p13, @p14, @p15, @p16, @p17)",
                    "Dr.", "Carla", "Diaz", "M", "", "", "", 103, "2", "Parent", "Gold", false, "1 Main Street", "", "Shelbyville", "IL", "62565", "carla@example.org");

                // Only catalogue item 1 has IfSurcharge true; item 3 gets no bid below, so it has
                // no row in Bids.
                Item(repository, 1, "Weekend cabin", 500m, 200m, "Travel", "Live", true, "Lake", "Resort");
                Item(repository, 2, "Wine basket", 100m, 40m, "Food", "Silent", false, "Vine", "Cellars");
                Item(repository, 3, "Art print", 150m, 50m, "Art", "Silent", false, "Gallery", "North");
                Item(repository, 4, "Golf lesson", 80m, 30m, "Sports", "Silent", false, "Green", "Club");

                // These must run after the Customers and Items inserts: if either lookup finds no
                // row, the SELECT yields nothing and the bid is skipped without any error.
                Bid(repository, 1, 101, 400m);
                Bid(repository, 2, 101, 120m);
                Bid(repository, 4, 102, 90m);

                // NonCatalog rows store the paddle number itself, with no lookup, so they do not
                // depend on the Customers rows being present.
                Insert(repository, "INSERT INTO NonCatalog (PaddleNumber, Amount, ItemName, InvoiceValue) VALUES (@p0, @p1, @p2, @p3)", 101, 50m, "Raffle ticket", "True");
                Insert(repository, "INSERT INTO NonCatalog (PaddleNumber, Amount, ItemName, InvoiceValue) VALUES (@p0, @p1, @p2, @p3)", 102, 100m, "Fund-a-need", "True");
                Insert(repository, "INSERT INTO NonCatalog (PaddleNumber, Amount, ItemName, InvoiceValue) VALUES (@p0, @p1, @p2, @p3)", 103, 25m, "Raffle ticket", "True");

                // Paddle 101 pays by three methods, and each payment becomes its own Payments row.
                Payment(repository, 101, "Cash", 100m);
                Payment(repository, 101, "Check", 200m);
                Payment(repository, 101, "Credit Card", 150m);
                Payment(repository, 102, "Credit Card", 90m);
            }
        }

        private static void Item(Repository repository, int catalogueNumber, string title, decimal value, decimal startingBid,
            string category, string type, bool surcharge, string donorFirstName, string donorLastName)
        {
            Insert(repository, "INSERT INTO Items (CatalogueNumber, Title, Value1, StartingBid, Category, Type, IfSurcharge, DonorFirstName, DonorLastName) VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6, @p7, @p8)",
                catalogueNumber, title, value, startingBid, category, type, surcharge, donorFirstName, donorLastName);
        }

        /// <summary>
        /// The cross join of Items and Customers, filtered on both numbers, gives exactly one row
        /// when each number matches one record; for example catalogue 1 with paddle 101 inserts a
        /// Won bid of 400 for that item and customer. Activity is always Won.
        /// </summary>
        private static void Bid(Repository repository, int catalogueNumber, int paddleNumber, decimal price)
        {
            Insert(repository, "INSERT INTO Bids (ItemID, CustomerID, Price, Activity) SELECT Items.ItemID, Customers.CustomerID, @p0, @p1 FROM Items, Customers WHERE Items.CatalogueNumber = @p2 AND Customers.PaddleNumber = @p3",
                price, "Won", catalogueNumber, paddleNumber);
        }

        /// <summary>
        /// Finds the customer by paddle number inside the INSERT; InvoiceNumber is always 0, and a
        /// paddle with no customer inserts nothing.
        /// </summary>
        private static void Payment(Repository repository, int paddleNumber, string method, decimal amount)
        {
            Insert(repository, "INSERT INTO Payments (CustomerID, Method, InvoiceNumber, Amount) SELECT CustomerID, @p0, 0, @p1 FROM Customers WHERE PaddleNumber = @p2",
                method, amount, paddleNumber);
        }

        /// <summary>Runs one statement with its values as parameters (@p0, @p1, ...).</summary>
        public static void Execute(string connectionString, string sql, params object[] values)
        {
            // A new repository for each call, disposed right after its single statement.
            using (var repository = new Repository(connectionString))
                Insert(repository, sql, values);
        }

        private static void Insert(Repository repository, string sql, params object[] values)
        {
            // The stand-in's OleDb types live in the data assembly, so the parameters are made by its Repository.
            var parameters = values.Select((value, i) =>
            {
                var parameter = Repository.CreateParameter("@p" + i);
                parameter.Value = value;
                return parameter;
            }).ToArray();
            // With no values the statement still runs, with an empty parameter array.
            repository.ExecuteQuery(sql, parameters);
        }
    }
}
