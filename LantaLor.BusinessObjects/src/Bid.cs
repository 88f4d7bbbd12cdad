/*
 * Maps a bid row from an IDataReader into a Bid through three factories that differ in which
 * columns they need and how they fail. Each first resolves column ordinals, using ColumnExists to
 * leave -1 for an optional column, and then builds the object in one initializer where -1 or
 * DBNull gives 0 or null. The frmPath flag switches every read from the typed getter to GetValue
 * plus Convert and also skips ItemId and CustomerId. CreateLatest takes the amount from
 * AmountOfBid and reports lookup failures with one fixed message, Create takes it from a required
 * Price column, and CreateV1 reads only CatalogueNumber.
 */
using System;
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class Bid : BaseObject<int>
	{
        /// <summary>
        /// Message of every exception CreateLatest throws from a failed ordinal lookup; the
        /// original exception is dropped, so callers see only this text.
        /// </summary>
        private const string InvalidFileData = "The data in one or more cells in sheet's row (2) of your Excel file is not acceptable for import. No records were imported. Please consult the user guide for details on importing data.";

		public virtual int ItemId { get; set; }
		public virtual string Activity { get; set; }
        [System.ComponentModel.DisplayName("CatalogueNumber")]
		public virtual int CatalogueNumber { get; set; }
		public virtual int CustomerId { get; set; }
		public virtual decimal Price { get; set; }
		public virtual string Title { get; set; }
		public virtual string BidderName { get; set; }
        /// <summary>
        /// Component-model consumers show the label "Paddle Number", while the reader column the
        /// factories look up stays PaddleNumber.
        /// </summary>
        [System.ComponentModel.DisplayName("Paddle Number")]
		public virtual int PaddleNumber { get; set; }

        /// <summary>
        /// Fetches the reader's schema table on each call and filters its DefaultView to rows whose
        /// ColumnName matches, so every optional column a factory checks costs one schema fetch; a
        /// null schema table counts as no column.
        /// </summary>
        private static bool ColumnExists(IDataReader reader, string columnName)
        {
            using (DataTable schemaTable = reader.GetSchemaTable())
            {
                if (schemaTable != null)
                    schemaTable.DefaultView.RowFilter = string.Format("ColumnName= '{0}'", columnName);
                // The null test is repeated here because the filter above was skipped for a null
                // table, and DefaultView must not be touched then.
                return (schemaTable != null && schemaTable.DefaultView.Count > 0);
            }
        }

        /// <summary>
        /// Variant of Create for file imports. Any column that is absent leaves its index at -1, so
        /// that property keeps its default. For example, a sheet with no Title column leaves Title
        /// null.
        /// </summary>
        public static Bid CreateLatest(IDataReader reader, bool frmPath = false)
        {
            // -1 marks an absent column; the initializer tests < 0 before calling IsDBNull, so an
            // absent column never reaches the reader.
            int idIndex = -1;
            // GetOrdinal runs only after ColumnExists found the name, and any failure it still
            // raises is replaced by the InvalidFileData exception.
            if (ColumnExists(reader, "Id"))
            {
                try
                {
                    idIndex = reader.GetOrdinal("Id");
                }
                catch
                {
                    throw new Exception(InvalidFileData);
                }
            }
            // Stays -1 under frmPath even when the sheet has an ItemId column, so ItemId comes out
            // 0.
            int itemIdIndex = -1;
            // With frmPath set, ItemId and CustomerId are never looked up. Both then stay 0.
            if (!frmPath) {
                if (ColumnExists(reader, "ItemId"))
                {
                    try
                    {
                        itemIdIndex = reader.GetOrdinal("ItemId");
                    }
                    catch
                    {
                        throw new Exception(InvalidFileData);
                    }
                }
            }
            int activityIndex = -1;
            if (ColumnExists(reader, "Activity"))
            {
                try
                {
                    activityIndex = reader.GetOrdinal("Activity");
                }
                catch
                {
                    throw new Exception(InvalidFileData);
                }
            }
            int catalogueNumberIndex = -1;
            if (ColumnExists(reader, "CatalogueNumber"))
            {
                try
                {
                    catalogueNumberIndex = reader.GetOrdinal("CatalogueNumber");
                }
                catch
                {
                    throw new Exception(InvalidFileData);
                }
            }
            int customerIdIndex = -1;
            if (!frmPath) {
                if (ColumnExists(reader, "CustomerId"))
                {
                    try
                    {
                        customerIdIndex = reader.GetOrdinal("CustomerId");
                    }
                    catch
                    {
                        throw new Exception(InvalidFileData);
                    }
                }
            }
            // The bid amount is read from a column named AmountOfBid here, while Create reads
            // Price; a sheet without AmountOfBid gives Price 0.
            int priceIndex = -1;
            if (ColumnExists(reader, "AmountOfBid"))
            {
                try
                {
                    priceIndex = reader.GetOrdinal("AmountOfBid");
                }
                catch
                {
                    throw new Exception(InvalidFileData);
                }
            }
            int titleIndex = -1;
            if (ColumnExists(reader, "Title"))
            {
                try
                {
                    titleIndex = reader.GetOrdinal("Title");
                }
                catch
                {
                    throw new Exception(InvalidFileData);
                }
            }
            int bidderNameIndex = -1;
            if (ColumnExists(reader, "BidderName"))
            {
                try
                {
                    bidderNameIndex = reader.GetOrdinal("BidderName");
                }
                catch
                {
                    throw new Exception(InvalidFileData);
                }
            }
            // Last optional lookup; once every index is set, the object is built in a single pass.
            int paddlenumberIndex = -1;
            if (ColumnExists(reader, "PaddleNumber"))
            {
                try
                {
                    paddlenumberIndex = reader.GetOrdinal("PaddleNumber");
                }
                catch
                {
                    throw new Exception(InvalidFileData);
                }
            }
            // With frmPath set, every value goes through Convert so that file cells stored as double
            // or text still map.
            return new Bid
            {
                Id = idIndex < 0 || reader.IsDBNull(idIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(idIndex)) : reader.GetInt32(idIndex),
                ItemId = itemIdIndex < 0 || reader.IsDBNull(itemIdIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(itemIdIndex)) : reader.GetInt32(itemIdIndex),
                Activity = activityIndex < 0 || reader.IsDBNull(activityIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(activityIndex)) : reader.GetString(activityIndex),
                CatalogueNumber = catalogueNumberIndex < 0 || reader.IsDBNull(catalogueNumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(catalogueNumberIndex)) : reader.GetInt32(catalogueNumberIndex),
                CustomerId = customerIdIndex < 0 || reader.IsDBNull(customerIdIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(customerIdIndex)) : reader.GetInt32(customerIdIndex),
                Price = priceIndex < 0 || reader.IsDBNull(priceIndex) ? 0 : frmPath ? Convert.ToDecimal(reader.GetValue(priceIndex)) : reader.GetDecimal(priceIndex),
                Title = titleIndex < 0 || reader.IsDBNull(titleIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(titleIndex)) : reader.GetString(titleIndex),
                BidderName = bidderNameIndex < 0 || reader.IsDBNull(bidderNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(bidderNameIndex)) : reader.GetString(bidderNameIndex),
                PaddleNumber = paddlenumberIndex < 0 || reader.IsDBNull(paddlenumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(paddlenumberIndex)) : reader.GetInt32(paddlenumberIndex),
            };
        }

        /// <summary>
        /// Same mapping as CreateLatest, except that lookup errors pass through unwrapped and the
        /// amount comes from Price. Example: under frmPath a Price cell holding the double 12.5
        /// becomes 12.5m through Convert.ToDecimal, a PaddleNumber cell of 12.5 becomes 12 through
        /// Convert.ToInt32's round-half-to-even, and the text "42" becomes 42.
        /// </summary>
        public static Bid Create(IDataReader reader, bool frmPath = false)
        {
            int idIndex = -1;
            if (ColumnExists(reader, "Id"))
                idIndex = reader.GetOrdinal("Id");
            int itemIdIndex = -1;
            // Under frmPath the ItemId and CustomerId columns are never looked up, so both
            // properties stay 0 even when the reader has them.
            if (!frmPath) { 
                if (ColumnExists(reader, "ItemId"))
                    itemIdIndex = reader.GetOrdinal("ItemId");
            }
            int activityIndex = -1;
            if (ColumnExists(reader, "Activity"))
                activityIndex = reader.GetOrdinal("Activity");
            int catalogueNumberIndex = -1;
            if (ColumnExists(reader, "CatalogueNumber"))
                catalogueNumberIndex = reader.GetOrdinal("CatalogueNumber");
            int customerIdIndex = -1;
            if (!frmPath) {
                if (ColumnExists(reader, "CustomerId"))
                    customerIdIndex = reader.GetOrdinal("CustomerId");
            }
            // Price is the only column read without a ColumnExists guard, so a reader lacking it
            // makes GetOrdinal throw before any Bid is built.
            int priceIndex = reader.GetOrdinal("Price");
            int titleIndex = -1;
            if (ColumnExists(reader, "Title"))
                titleIndex = reader.GetOrdinal("Title");
            int bidderNameIndex = -1;
            if (ColumnExists(reader, "BidderName"))
                bidderNameIndex = reader.GetOrdinal("BidderName");
            int paddlenumberIndex = -1;
            if (ColumnExists(reader, "PaddleNumber"))
                paddlenumberIndex = reader.GetOrdinal("PaddleNumber");
            // Price's index is never -1 at this point, so Price is 0 only for a DBNull cell.
            return new Bid
            {
                Id = idIndex < 0 || reader.IsDBNull(idIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(idIndex)) : reader.GetInt32(idIndex),
                ItemId = itemIdIndex < 0 || reader.IsDBNull(itemIdIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(itemIdIndex)) : reader.GetInt32(itemIdIndex),
                Activity = activityIndex < 0 || reader.IsDBNull(activityIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(activityIndex)) : reader.GetString(activityIndex),
                CatalogueNumber = catalogueNumberIndex < 0 || reader.IsDBNull(catalogueNumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(catalogueNumberIndex)) : reader.GetInt32(catalogueNumberIndex),
                CustomerId = customerIdIndex < 0 || reader.IsDBNull(customerIdIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(customerIdIndex)) : reader.GetInt32(customerIdIndex),
                Price = priceIndex < 0 || reader.IsDBNull(priceIndex) ? 0 : frmPath ? Convert.ToDecimal(reader.GetValue(priceIndex)) : reader.GetDecimal(priceIndex),
                Title = titleIndex < 0 || reader.IsDBNull(titleIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(titleIndex)) : reader.GetString(titleIndex),
                BidderName = bidderNameIndex < 0 || reader.IsDBNull(bidderNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(bidderNameIndex)) : reader.GetString(bidderNameIndex),
                PaddleNumber = paddlenumberIndex < 0 || reader.IsDBNull(paddlenumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(paddlenumberIndex)) : reader.GetInt32(paddlenumberIndex),
            };
        }
        /// <summary>
        /// Fills only CatalogueNumber and leaves every other property at its default, for example
        /// Price 0 and Title null. A missing or DBNull CatalogueNumber also gives 0, and frmPath
        /// changes only how that one value is read.
        /// </summary>
        public static Bid CreateV1(IDataReader reader, bool frmPath = false)
        {
            int catalogueNumberIndex = -1;
            if (ColumnExists(reader, "CatalogueNumber"))
                catalogueNumberIndex = reader.GetOrdinal("CatalogueNumber");
            return new Bid
            {
                CatalogueNumber = catalogueNumberIndex < 0 || reader.IsDBNull(catalogueNumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(catalogueNumberIndex)) : reader.GetInt32(catalogueNumberIndex),
            };
        }
    }
}
