using System;
using System.Data;
using System.Data.OleDb;
using System.IO;
using Xunit;

namespace EnterpriseApplications.Tests.OleDb
{
    /// <summary>Jet's Excel and text drivers: a workbook or CSV folder opened through an Extended Properties
    /// connection string, written and read back with the statements of 004's exports and imports.</summary>
    public class IsamTests
    {
        [Theory]
        [InlineData(".xlsx", "Excel 12.0 Xml;HDR=YES")]
        [InlineData(".xls", "Excel 8.0;HDR=Yes")]
        [InlineData(".csv", "text;HDR=Yes;FMT=Delimited")]
        public void ExportedSheetIsReadBack(string extension, string properties)
        {
            string folder = Path.Combine(Path.GetTempPath(), "isam-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                bool csv = extension == ".csv";
                string source = csv ? folder : Path.Combine(folder, "bids" + extension);
                string table = csv ? "[bids.csv]" : "[Bids]";
                string connectionString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + source + ";Extended Properties=\"" + properties + "\"";
                using (var connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    var transaction = connection.BeginTransaction(IsolationLevel.ReadCommitted);
                    foreach (var sql in new[] { "CREATE TABLE " + table + " ([BidID] Long,[CatalogueNumber] Long,[PaddleNumber] Long,[AmountOfBid] Currency,[Activity] Text ( 10 ))",
                                                "INSERT INTO " + (csv ? table : "[Bids$]") + " ([BidID],[CatalogueNumber],[PaddleNumber],[AmountOfBid],[Activity]) VALUES (3,5,7,12.5,'Sold, once')" })
                    {
                        var command = JetFile.Command(connection, sql, CommandType.Text);
                        command.Transaction = transaction;
                        command.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
                using (var connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    string sheet = csv ? "bids.csv" : (string)connection.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null).Rows[0]["TABLE_NAME"];
                    Assert.Equal(csv ? "bids.csv" : "Bids$", sheet);
                    var rows = new DataTable();
                    new OleDbDataAdapter("SELECT * FROM [" + sheet + "]", connection).Fill(rows);
                    Assert.Equal(new object[] { 3, 5, 7, 12.5, "Sold, once" }, Array.ConvertAll(rows.Rows[0].ItemArray, v => v is double d && d % 1 == 0 ? (object)(int)d : v));
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
