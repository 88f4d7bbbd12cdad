using System.Data;
using System.Data.OleDb;
using Xunit;

namespace EnterpriseApplications.Tests.OleDb
{
    /// <summary>The provider behaviour that 004's Repository and data-access classes rely on.</summary>
    public class ProviderTests
    {
        [Fact]
        public void IdentityIsThatOfTheConnectionsOwnInsert()
        {
            using (var file = new JetFile("CREATE TABLE CompanyList (ID AUTOINCREMENT PRIMARY KEY, Company Text(254))"))
            using (var first = file.Open())
            using (var second = file.Open())
            {
                JetFile.Execute(first, "INSERT INTO CompanyList (Company) VALUES ('ACME')");
                JetFile.Execute(second, "INSERT INTO CompanyList (Company) VALUES ('Initech')");
                Assert.Equal(1, JetFile.Scalar(first, "SELECT @@IDENTITY AS NewId FROM CompanyList; "));
                Assert.Equal(2, JetFile.Scalar(second, "SELECT @@IDENTITY AS NewId FROM CompanyList; "));
            }
        }

        [Fact]
        public void DuplicateInAUniqueIndexGivesJetsText()
        {
            using (var file = new JetFile("CREATE TABLE Items (ItemID AUTOINCREMENT PRIMARY KEY, CatalogueNumber Long)",
                                          "CREATE UNIQUE INDEX CatalogueNumber ON Items (CatalogueNumber)",
                                          "INSERT INTO Items (CatalogueNumber) VALUES (1)"))
            using (var connection = file.Open())
            {
                Assert.Equal(1, connection.GetSchema("Indexes", new[] { null, null, "CatalogueNumber" }).Rows.Count);
                var duplicate = Assert.Throws<OleDbException>(() => JetFile.Execute(connection, "INSERT INTO Items (CatalogueNumber) VALUES (1)"));
                Assert.Contains("duplicate data, remove the index", duplicate.Message); // BidDataAccess.ImportAll tests this text
            }
        }

        [Fact]
        public void SecondConnectionWritesWhileAnotherHoldsATransaction()
        {
            using (var file = new JetFile("CREATE TABLE Bids (BidID AUTOINCREMENT PRIMARY KEY, Price Currency)", "INSERT INTO Bids (Price) VALUES (1)"))
            using (var import = file.Open())
            {
                // As BidDataAccess.ImportAll: inserts in its transaction, while Update(item) writes through its own connection.
                var transaction = import.BeginTransaction(IsolationLevel.ReadCommitted);
                var insert = JetFile.Command(import, "INSERT INTO Bids (Price) VALUES (2)", CommandType.Text);
                insert.Transaction = transaction;
                insert.ExecuteNonQuery();
                using (var update = file.Open())
                {
                    var own = update.BeginTransaction(IsolationLevel.ReadCommitted);
                    var command = JetFile.Command(update, "UPDATE Bids SET Price = 5 WHERE BidID = 1", CommandType.Text);
                    command.Transaction = own;
                    Assert.Equal(1, command.ExecuteNonQuery());
                    own.Commit();
                }
                transaction.Commit();
                Assert.Equal(7, System.Convert.ToInt32(JetFile.Scalar(import, "SELECT SUM(Price) FROM Bids")));
            }
        }

        [Fact]
        public void ClosingAReaderClosesItsConnection()
        {
            using (var file = new JetFile("CREATE TABLE Types (Type Text(50))"))
            {
                var connection = file.Open();
                using (var reader = JetFile.Command(connection, "SELECT * FROM Types", CommandType.Text).ExecuteReader(CommandBehavior.CloseConnection))
                    Assert.False(reader.HasRows);
                Assert.Equal(ConnectionState.Closed, connection.State);
            }
        }
    }
}
