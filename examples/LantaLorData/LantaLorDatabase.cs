using System;
using System.IO;
using System.Text.RegularExpressions;
using LantaLor.BusinessObjects;
using LantaLor.DataAccessLayer.OleDb;
using LantaLor.ReportAccessLayer;

namespace LantaLor.Data.Example
{
    /// <summary>
    /// Makes a new LantaLor database as the main program (not in the repo) would set one up: the shipped schema
    /// (LantaLor.DataAccessLayer/Database: Tables.sql, then Queries.sql) and the report layer's upgrade methods,
    /// and fills AppSettings for it. With the OleDb stand-in an empty file is a new database.
    /// </summary>
    public static class LantaLorDatabase
    {
        public const string JetProvider = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=";

        /// <summary>The folder that holds Tables.sql and Queries.sql (copied next to the example, and next to the
        /// assemblies that reference it; CodeBase, since a test runner may run a shadow copy).</summary>
        public static string SchemaFolder =>
            Path.Combine(Path.GetDirectoryName(new Uri(typeof(LantaLorDatabase).Assembly.CodeBase).LocalPath), "Database");

        /// <summary>Makes a new database file at path (replacing one that is there) and gives its settings, Mode "Online".</summary>
        public static AppSettings Create(string path)
        {
            path = Path.GetFullPath(path);
            File.WriteAllBytes(path, new byte[0]);
            AppSettings settings = Settings(path);

            using (var repository = new Repository(settings.Mdb))
            {
                foreach (string file in new[] { "Tables.sql", "Queries.sql" })
                    foreach (string statement in Regex.Split(File.ReadAllText(Path.Combine(SchemaFolder, file)), @"\r?\n[ \t]*\r?\n"))
                        if (statement.Trim().Length > 0)
                            repository.ExecuteQuery(statement.Trim());
            }

            using (var reports = new ReportsRepository(settings.Mdb))
            {
                // Tables and columns first, then the saved queries (those read by others after them).
                reports.CheckIfDBUpdated();
                reports.ItemsTable(); reports.AddItemTableColumns(); reports.ItemsTableCatalogueNo();
                reports.ItemsWebAddressChangeDataType(); reports.ChangeTheFieldLength(); reports.UpdateTableNumberDatatype();
                reports.CreateIndexProcedure(); reports.InsertTypes();
                reports.AddCompanyList(); reports.AddCityItems(); reports.AddStateItems(); reports.AddCompanyAttendees();
                reports.AddCityAttendees(); reports.AddStateAttendees(); reports.AddZipAttendees();

                reports.CreateCompanyNameProcedure(); reports.CatalogueNumberIsExistsProcedure();
                reports.UpdateCatalogueNumberIsExistsProcedure(); reports.UpdatePaddleNumberIsExistsProcedure();
                reports.OtherBidSelectAllProcedure(); reports.CreateItemNameProcedure(); reports.CreateItemNameTopSelectProcedure();
                reports.CreateSumPaymentProcedure(); reports.CreateSumPaymentMethodProcedure(); reports.CreatePaymentBalanceMethodProcedure();
                reports.UpdateBidTotalPriceQuery(); reports.UpdateBidTotalCountQuery();
                reports.CreatePaymentTotalPriceProcedure(); reports.UpdatePaymentTotalCountQuery();
                reports.SelectAllWinningBid(); reports.SelectAllPayment();
                reports.SumPayments_winning(); reports.SumPayments_otherbids(); reports.GetPaymentWithBalances();

                reports.ItemsSelectCount(); reports.BidSelectAllPaged(); reports.ItemsSelect(); reports.ItemsSelectCatelogNumber();
                reports.ItemsSelectIDBasket(); reports.ItemsSelectAllSearchBasket(); reports.ItemSelectAllPagedSearchNew();
                reports.ItemsSelectAll(); reports.ItemsSelectAllSearch(); reports.Items_SelectAllSearchNew();
                reports.ItemsSelectCatelogNumberV1(); reports.ItemsUpdate(); reports.ItemsInsert(); reports.ItemsSelectAllSearchV1();
                reports.Items_SelectAllPagedSearchNewV1(); reports.CustomersSelectAll(); reports.Items4SelectAll();

                reports.CategorySelectAll(); reports.CategorySelectCell(); reports.CategorySelectCount(); reports.CategoriesInsert();
                reports.CategoryUpdate();
                reports.AttendeesClassificationSelectAll(); reports.AttendeesClassificationSelectCount();
                reports.AttendeesClassificationInsert(); reports.AttendeesClassificationSelectIdentity();
                reports.AttendeesClassificationUpdate(); reports.AttendeesClassificationSelect();
                reports.SponsorSelectAll(); reports.AttendeesSponsorSelect(); reports.AttendeesSponsorSelectAll();
                reports.AttendeesSponsorSelectCount(); reports.AttendeesSponsorSelectIdentity(); reports.AttendeesSponsorInsert();
                reports.AttendeesSponsorUpdate();

                reports.ItemsandListCompanySelect(); reports.ItemsCompanySelect(); reports.ItemsCompanyInsert();
                reports.ItemsCompanyDelete(); reports.ItemsCompanyUpdate(); reports.ItemsCompanySelectIdentity();
                reports.ItemsCompanyUniqueSelectAll(); reports.ItemsCompanySelectCount();
                reports.AttendeesCompanySelectAll(); reports.AttendeesCompanySelectCount(); reports.AttendeesCompanySelect();
                reports.AttendeesCompanyInsert(); reports.AttendeesCompanyUpdate(); reports.AttendeesCompanySelectIdentity();
                reports.AttendeesCompanyDelete();

                reports.ItemsCitySelectAllNew(); reports.ItemsCitySelectAll(); reports.ItemsCitySelectCount();
                reports.ItemsCitySelect(); reports.ItemsCityInsert(); reports.ItemsCitySelectIdentity(); reports.ItemsCityUpdate();
                reports.ItemsCityDelete();
                reports.AttendeesCitySelectAllNew(); reports.AttendeesCitySelectAll(); reports.AttendeesCitySelectCount();
                reports.AttendeesCitySelect(); reports.AttendeesCityInsert(); reports.AttendeesCitySelectIdentity();
                reports.AttendeesCityUpdate(); reports.AttendeesCityDelete();

                reports.StatesSelectAll(); reports.AttendeesStateSelectAllNew(); reports.AttendeesStateSelectAll();
                reports.AttendeesStateSelectCount(); reports.AttendeesStateSelect(); reports.AttendeesStateInsert();
                reports.AttendeesStateSelectIdentity(); reports.AttendeesStateUpdate(); reports.AttendeesStateDelete();

                reports.AttendeesZipSelectAllNew(); reports.ItemsZipCodeSelectAll(); reports.ItemsZipCodeSelectCount();
                reports.ItemsZipCodeSelect(); reports.ItemsZipCodeInsert(); reports.ItemsZipCodeUpdate(); reports.ItemsZipCodeDelete();
                reports.ItemsZipCodeSelectIdentity();
                reports.AttendeesZipcode(); reports.AttendeesZipCodeSelectCount(); reports.AttendeesZipCodeSelect();
                reports.AttendeesZipCodeInsert(); reports.AttendeesZipCodeSelectIdentity(); reports.AttendeesZipCodeUpdate();
                reports.AttendeesZipCodeDelete();
            }
            return settings;
        }

        /// <summary>The settings of the database file at path, as the main program fills them: one file serves as
        /// the online and the offline copy; the Excel and CSV templates take the workbook path or CSV folder as {0}.</summary>
        public static AppSettings Settings(string path)
        {
            string mdb = JetProvider + path;
            return new AppSettings
            {
                Mdb = mdb,
                OnlineMdb = mdb,
                OfflineMdb = mdb,
                OnlineMdbDataSource = path,
                OfflineMdbDataSource = path,
                Xls = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties='Excel 8.0;HDR=Yes'",
                Xlsx = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 12.0 Xml;HDR=YES'",
                Csv = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties='text;HDR=Yes;FMT=Delimited'",
                Mode = "Online"
            };
        }
    }
}
