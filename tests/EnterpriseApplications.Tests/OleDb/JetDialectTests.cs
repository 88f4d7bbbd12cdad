using System;
using System.Data;
using System.Data.OleDb;
using Xunit;

namespace EnterpriseApplications.Tests.OleDb
{
    /// <summary>Jet SQL that 004, 005 and 007 send, run by the stand-in with Jet's results.</summary>
    public class JetDialectTests
    {
        [Fact]
        public void ReportExpressionsKeepJetsNullRulesForPlusAndAmpersand()
        {
            using (var file = new JetFile("CREATE TABLE Items (ItemID AUTOINCREMENT PRIMARY KEY, CatalogueNumber Long, Company Text(50), DonorFirstName Text(50), DonorLastName Text(50), GroupID Number)",
                                          "INSERT INTO Items (CatalogueNumber, Company, DonorFirstName, DonorLastName) VALUES (1, NULL, 'Ann', 'Lee')",
                                          "INSERT INTO Items (CatalogueNumber, Company, DonorFirstName, DonorLastName) VALUES (2, 'ACME', 'Ann', 'Lee')",
                                          "INSERT INTO Items (CatalogueNumber, Company, DonorFirstName, DonorLastName) VALUES (3, '', 'Bob', NULL)"))
            using (var connection = file.Open())
            {
                var table = new DataTable();
                // ReportsRepository.4.cs (GetItemsDonor)
                new OleDbDataAdapter("SELECT *, Iif(IsNull([Company]) OR (Company = ''),  IIf(IsNull(DonorFirstName)OR DonorFirstName = '', IIF(IsNull(DonorLastName)OR DonorLastName = '',' ' , DonorLastName ),IIF(IsNull(DonorLastName)OR DonorLastName = '',DonorFirstName ,  DonorLastName + ', ' + DonorFirstName)),Company) AS DonorFullName FROM Items WHERE GroupID IS NULL ORDER BY CatalogueNumber", connection).Fill(table);
                Assert.Equal(new[] { "Lee, Ann", "ACME", "Bob" }, Array.ConvertAll(table.Select(), r => (string)r["DonorFullName"]));

                // ReportsRepository.cs (GetAttendeesLastName): & takes Null as "", + gives Null, + binds before &.
                Assert.Equal(" Bob ", JetFile.Scalar(connection, "SELECT (DonorLastName & (IIF (IsNull(DonorLastName),' ',', ')) & DonorFirstName & ' ' + IIf(IsNull(Company),'', Company)) AS FullName FROM Items WHERE CatalogueNumber = 3"));
                Assert.Equal(DBNull.Value, JetFile.Scalar(connection, "SELECT DonorLastName + ', ' + DonorFirstName FROM Items WHERE CatalogueNumber = 3"));
                Assert.Equal(3.5, JetFile.Scalar(connection, "SELECT CatalogueNumber + Val('2.5abc') FROM Items WHERE CatalogueNumber = 1"));
            }
        }

        [Fact]
        public void TopBracketedTableColumnsAndDeleteStar()
        {
            using (var file = new JetFile("CREATE TABLE Customers (CustomerID AUTOINCREMENT PRIMARY KEY, PaddleNumber Long, FirstName Text(50), LastName Text(50))",
                                          "CREATE TABLE NonCatalog (NonCatalogID AUTOINCREMENT PRIMARY KEY, PaddleNumber Long, Amount Currency, ItemName Text(60), InvoiceValue Text(10))",
                                          "INSERT INTO Customers (PaddleNumber, FirstName, LastName) VALUES (7, 'Ann', 'Lee')",
                                          "INSERT INTO NonCatalog (PaddleNumber, Amount, ItemName) VALUES (7, 10, 'Raffle')",
                                          "INSERT INTO NonCatalog (PaddleNumber, Amount, ItemName) VALUES (7, 20, 'Wine')",
                                          "Create proc NonCatalog_TopSelect as SELECT TOP 1 [NonCatalog.NonCatalogID] AS Id, [NonCatalog.PaddleNumber] AS PaddleNumber, [NonCatalog.Amount] AS Amount, [NonCatalog.ItemName] AS ItemName, [NonCatalog.InvoiceValue] AS InvoiceValue, [Customers.FirstName] AS FirstName, [Customers.LastName] AS LastName FROM NonCatalog INNER JOIN Customers ON NonCatalog.PaddleNumber = Customers.PaddleNumber ORDER BY NonCatalogID DESC;",
                                          " Create proc NonCatalog_Delete as PARAMETERS [@Id] Long; DELETE * FROM NonCatalog WHERE[NonCatalogID] = [@Id]; "))
            using (var connection = file.Open())
            using (var reader = JetFile.Command(connection, "NonCatalog_TopSelect", CommandType.StoredProcedure).ExecuteReader())
            {
                Assert.True(reader.Read());
                Assert.Equal("Wine", reader["ItemName"]);
                Assert.False(reader.Read());
                Assert.Equal(1, JetFile.Command(connection, "NonCatalog_Delete", CommandType.StoredProcedure, 2).ExecuteNonQuery());
                Assert.Equal(1, JetFile.Scalar(connection, "SELECT COUNT([NonCatalogId]) FROM NonCatalog WHERE NonCatalogId = @NonCatalogId", 1));
            }
        }

        [Fact]
        public void JetDdlTypesComeBackAsJetsReaderTypes()
        {
            // BidDataAccess.cs / OtherBidDataAccess.cs export tables, ReportsRepository.11.cs / LantaLor…cs upgrades.
            using (var file = new JetFile("CREATE TABLE Bids ([BidID] Long,[CatalogueNumber] Long,[PaddleNumber] Long,[AmountOfBid] Currency,[Activity] Text ( 10 ))",
                                          "CREATE TABLE Customers (CustomerID AUTOINCREMENT PRIMARY KEY, TableNumber Long, IfExpress Bit)",
                                          "INSERT INTO Bids VALUES (1, 5, 7, 12.5, 'Sold')",
                                          "INSERT INTO Customers (TableNumber, IfExpress) VALUES (4, True)",
                                          "ALTER TABLE Customers Add Attendee1 Memo ,Attendee2 Memo ",
                                          "ALTER TABLE Customers ALTER COLUMN TableNumber TEXT(30)"))
            using (var connection = file.Open())
            {
                using (var reader = JetFile.Command(connection, "SELECT * FROM Bids", CommandType.Text).ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal(5, reader.GetInt32(reader.GetOrdinal("catalogueNumber")));
                    Assert.Equal(12.5m, reader.GetDecimal(3));
                    Assert.Throws<InvalidCastException>(() => reader.GetInt64(0));
                }
                using (var reader = JetFile.Command(connection, "SELECT * FROM Customers WHERE IfExpress = True", CommandType.Text).ExecuteReader())
                {
                    Assert.True(reader.Read());
                    Assert.Equal("4", reader.GetString(reader.GetOrdinal("TableNumber")));
                    Assert.True(reader.GetBoolean(reader.GetOrdinal("IfExpress")));
                    Assert.True(reader.IsDBNull(reader.GetOrdinal("Attendee2")));
                }
                var again = Assert.Throws<OleDbException>(() => JetFile.Execute(connection, "ALTER TABLE Customers Add Attendee1 Memo"));
                Assert.Contains("already exists", again.Message);
            }
        }

        [Fact]
        public void ParenthesisedUnionWithDateLiteralsFillsADataSet()
        {
            const string columns = "(SwipeId AUTOINCREMENT PRIMARY KEY, BidderNumber Long, Amount Double, SwipeDate DateTime, DataFlag Long)";
            using (var file = new JetFile("CREATE TABLE tblSwipeInfo " + columns, "CREATE TABLE tblPayment " + columns))
            using (var connection = file.Open())
            {
                JetFile.Execute(connection, "INSERT INTO tblSwipeInfo (BidderNumber, Amount, SwipeDate, DataFlag) VALUES (9, 5, @d, 0)", new DateTime(2024, 3, 2, 10, 0, 0));
                JetFile.Execute(connection, "INSERT INTO tblPayment (BidderNumber, Amount, SwipeDate, DataFlag) VALUES (3, 7, #03/01/2024 09:30:00#, 0)");
                JetFile.Execute(connection, "INSERT INTO tblPayment (BidderNumber, Amount, SwipeDate, DataFlag) VALUES (4, 7, #03/05/2024#, 0)");
                var data = new DataSet();
                // frmReview.13.cs
                new OleDbDataAdapter("((SELECT * FROM tblSwipeInfo WHERE SwipeDate>=#3/1/2024# AND SwipeDate<=#3/3/2024# AND DataFlag=0) UNION ALL (SELECT * FROM tblPayment WHERE SwipeDate>=#3/1/2024# AND SwipeDate<=#3/3/2024# AND DataFlag=0)) ORDER BY BidderNumber", connection).Fill(data, "tblSwipeInfo");
                var rows = data.Tables["tblSwipeInfo"].Rows;
                Assert.Equal(2, rows.Count);
                Assert.Equal(3, rows[0]["BidderNumber"]);
                Assert.Equal(new DateTime(2024, 3, 2, 10, 0, 0), rows[1]["SwipeDate"]);
            }
        }
    }
}
