using System.Data;
using System.Data.OleDb;
using Xunit;

namespace EnterpriseApplications.Tests.OleDb
{
    /// <summary>Saved queries of the Jet stand-in, with the statements that 005 saves and 004 calls by name.</summary>
    public class SavedQueryTests
    {
        [Fact]
        public void SavedQueryWithParametersIsCalledByPosition()
        {
            using (var file = new JetFile("CREATE TABLE CityItems (ID AUTOINCREMENT PRIMARY KEY, City Text(254))",
                                          " Create proc ItemsCity_Insert as PARAMETERS [@City] Text ( 20 ) = NULL; INSERT INTO CityItems (City) VALUES ([@City]); ",
                                          " Create proc ItemsCity_Update as PARAMETERS [@City] Text ( 20 ) = NULL; UPDATE CityItems SET City = [@City] WHERE ID = [@Id]; "))
            using (var connection = file.Open())
            {
                Assert.Equal(1, JetFile.Command(connection, "ItemsCity_Insert", CommandType.StoredProcedure, "Oslo").ExecuteNonQuery());
                // The undeclared [@Id] comes after the declared [@City]; the names passed do not matter.
                Assert.Equal(1, JetFile.Command(connection, "ItemsCity_Update", CommandType.StoredProcedure, "Bergen", 1).ExecuteNonQuery());
                Assert.Equal("Bergen", JetFile.Scalar(connection, "SELECT City FROM CityItems WHERE [City] = 'bergen';"));
                Assert.Equal(1, connection.GetSchema("Procedures", new[] { null, null, "ItemsCity_Update" }).Rows.Count);

                var missing = Assert.Throws<OleDbException>(() => JetFile.Command(connection, "ItemsCity_Update", CommandType.StoredProcedure, "Oslo").ExecuteNonQuery());
                Assert.Equal("No value given for one or more required parameters.", missing.Message);
            }
        }

        [Fact]
        public void DropAndCreateGiveTheJetTextsTheCodeTests()
        {
            using (var file = new JetFile("CREATE TABLE CompanyList (ID AUTOINCREMENT PRIMARY KEY, Company Text(254))",
                                          " Create proc ItemsCompanyUnique_SelectAll as PARAMETERS [@PageSize] Short, [@PageNumber] Short; SELECT * FROM(SELECT [Company], [ID] FROM CompanyList WHERE Company<>'' and isnull(Company)<>-1)  AS Resultset; "))
            using (var connection = file.Open())
            {
                var drop = Assert.Throws<OleDbException>(() => JetFile.Execute(connection, "drop proc ListCharges"));
                Assert.Contains("cannot find table or constraint", drop.Message.ToLower());
                var create = Assert.Throws<OleDbException>(() => JetFile.Execute(connection, " Create proc ItemsCompanyUnique_SelectAll as SELECT * FROM CompanyList"));
                Assert.Contains("already exists", create.Message.ToLower());
                // ZipCodes_SelectAll is saved with a ';' before its UNION: Jet refuses the text.
                var zip = Assert.Throws<OleDbException>(() => JetFile.Execute(connection, " Create proc ZipCodes_SelectAll as SELECT DISTINCT[Company] AS Name FROM CompanyList; UNION SELECT 'x' AS Name FROM CompanyList;"));
                Assert.Equal("Characters found after end of SQL statement.", zip.Message);
            }
        }

        [Fact]
        public void SavedSelectIsReadInFromLikeATable()
        {
            using (var file = new JetFile("CREATE TABLE Customers (CustomerID AUTOINCREMENT PRIMARY KEY, PaddleNumber Long, LastName Text(50), FirstName Text(50), MiddleName Text(50))",
                                          "CREATE TABLE Payments (PaymentID AUTOINCREMENT PRIMARY KEY, CustomerID Long, Method Text(50), Amount Currency)",
                                          "INSERT INTO Customers (PaddleNumber, LastName, FirstName) VALUES (10, 'Lee', 'Ann')",
                                          "INSERT INTO Customers (PaddleNumber, LastName, FirstName) VALUES (11, 'Kay', 'Bob')",
                                          "INSERT INTO Payments (CustomerID, Method, Amount) VALUES (1, 'Cash', 60.25)",
                                          "INSERT INTO Payments (CustomerID, Method, Amount) VALUES (1, 'Cash', 40)",
                                          // CreatePaymentViews (ReportsRepository.cs)
                                          "Create proc SumPaymentsMethod as(SELECT Customers.CustomerID, Customers.PaddleNumber, Customers.LastName, Customers.FirstName, Customers.MiddleName, SUM(Payments.Amount) AS SumOfAmount, Payments.Method FROM Customers LEFT JOIN Payments ON Customers.CustomerID = Payments.CustomerID GROUP BY Customers.CustomerID, Customers.PaddleNumber, Customers.LastName, Customers.FirstName, Customers.MiddleName, Payments.Method)"))
            using (var connection = file.Open())
            {
                Assert.Equal(1, connection.GetSchema("Tables", new[] { null, null, "SumPaymentsMethod" }).Rows.Count);
                Assert.Equal(1, connection.GetSchema("Views", new[] { null, null, "SumPaymentsMethod" }).Rows.Count);
                Assert.Equal(0, connection.GetSchema("Views", new[] { null, null, "SumPaymentsMethod\t" }).Rows.Count);
                var table = new DataTable();
                new OleDbDataAdapter("SELECT PaddleNumber, SumOfAmount FROM SumPaymentsMethod ORDER BY PaddleNumber", connection).Fill(table);
                Assert.Equal(100.25, System.Convert.ToDouble(table.Rows[0]["SumOfAmount"]));
                Assert.Equal(System.DBNull.Value, table.Rows[1]["SumOfAmount"]);
            }
        }
    }
}
