/*
 * Holds one catalogue item, optionally joined with a bid, and builds it from an IDataReader
 * positioned on a row. Create reads the schema table once and resolves an ordinal for each column
 * through ColumnIndex and ColumnExists. ItemDate is looked up under two names. The initializer
 * then maps each value: an absent column or DBNull gives the default, and frmPath chooses Convert
 * or the typed getters. The search query in ReportsRepository returns columns aliased as ItemDate,
 * AmountOfBid and BidID, so its rows can be mapped here.
 */
using System;
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// One catalogue item (lot) with its donor, its lookup values and, when the query joins the
    /// bids, the bid on it (BidID, bidder FirstName/LastName, AmountOfBid).
    /// </summary>
    public class Item : BaseObject<int>
    {
        public virtual string Title { get; set; }
        /// <summary>
        /// 0 when absent or DBNull. The search query treats a null or 0 catalogue number alike, as
        /// "no number".
        /// </summary>
        public virtual int CatalogueNumber { get; set; }
        /// <summary>
        /// Decimal, so on the typed path GetDecimal needs a decimal-typed column. With frmPath a
        /// numeric or numeric-text cell is converted, and text such as "N/A" throws
        /// FormatException.
        /// </summary>
        public virtual decimal Value1 { get; set; }
        public virtual string DonorFirstName { get; set; }
        public virtual string DonorLastName { get; set; }
        public virtual string Category { get; set; }
        public virtual string Type { get; set; }
        public virtual string Company { get; set; }
        public virtual string Address1 { get; set; }
        public virtual string Address2 { get; set; }
        public virtual string City { get; set; }
        public virtual string Phone { get; set; }
        public virtual string State { get; set; }
        public virtual string Zip { get; set; }
        public virtual string Description { get; set; }
        public virtual string Description2 { get; set; }
        public virtual string Description3 { get; set; }
        public virtual string Description4 { get; set; }
        public virtual bool IfSurcharge { get; set; }
        public virtual string Item1 { get; set; }
        public virtual string Item2 { get; set; }
        public virtual string Item3 { get; set; }
        public virtual string Item4 { get; set; }
        /// <summary>
        /// StartingBid and Increment, the next line, both default to 0 when their column is absent
        /// or DBNull.
        /// </summary>
        public virtual decimal StartingBid { get; set; }
        public virtual decimal Increment { get; set; }
        public virtual string LabelChoice { get; set; }
        /// <summary>
        /// Nullable, so a missing or DBNull date stays null rather than becoming DateTime.MinValue.
        /// </summary>
        public virtual DateTime? ItemDate { get; set; }
        public virtual string Email { get; set; }
        public virtual string WebAddress { get; set; }
        /// <summary>
        /// The search query fills this from Customers.PaddleNumber, not from a bid row's key. Its
        /// LEFT JOIN leaves it null for an item with no bids, and the mapping turns that into 0.
        /// </summary>
        public virtual int BidID { get; set; }
        /// <summary>
        /// FirstName and LastName are the bidder's names from the joined Customers row, not the
        /// donor's, which live in DonorFirstName and DonorLastName.
        /// </summary>
        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        /// <summary>
        /// Filled from the bid's Price through the AmountOfBid alias. It is 0 for an item without
        /// bids.
        /// </summary>
        public virtual decimal AmountOfBid { get; set; }
        /// <summary>
        /// Together with GroupCatID, always converted with Convert.ToInt32, even when frmPath is
        /// false. A stored 2.5 becomes 2 and 3.5 becomes 4, because halves round to even.
        /// </summary>
        public virtual int GroupID { get; set; }
        /// <summary>
        /// Kept as text, unlike GroupID. BasketCatID is mapped the same way.
        /// </summary>
        public virtual string BasketItemID { get; set; }
        public virtual int GroupCatID { get; set; }
        public virtual string BasketCatID { get; set; }

        /// <summary>
        /// Same ColumnName filter as in Bid, on a schema table read once per row. It returns false
        /// when the reader gives no schema.
        /// </summary>
        private static bool ColumnExists(DataTable schemaTable, string columnName)
        {
            // RowFilter is overwritten on every call, so the single DefaultView is reused for all
            // of Create's lookups. Each lookup sees only its own name.
            if (schemaTable != null)
                schemaTable.DefaultView.RowFilter = string.Format("ColumnName= '{0}'", columnName);
            // One schema row exists per reader column, so a present column leaves Count at 1. A
            // reader with no schema makes every column look absent.
            return (schemaTable != null && schemaTable.DefaultView.Count > 0);
        }

        /// <summary>
        /// Ordinal of the column, or -1 when the reader has no such column.
        /// </summary>
        private static int ColumnIndex(IDataReader reader, DataTable schemaTable, string columnName)
        {
            // The existence check comes first so that GetOrdinal is never asked for an absent
            // column. -1 marks "not there" for Create.
            return ColumnExists(schemaTable, columnName) ? reader.GetOrdinal(columnName) : -1;
        }

        /// <summary>
        /// Maps an item row. The item queries return different column sets (the date as ItemDate
        /// or ItemDt, with or without the basket columns), so each column is read only when the
        /// reader has it; an absent column leaves its property at the default. With frmPath set,
        /// values go through Convert, so file cells of any stored type map. GroupID and GroupCatID
        /// are Number columns and always go through Convert.
        /// </summary>
        public static Item Create(IDataReader reader, bool frmPath = false)
        {
            // The schema is read once per row; every column is looked up in it.
            using (DataTable schemaTable = reader.GetSchemaTable())
            {
                // All ordinals are resolved before any value is read. Each lookup rewrites the
                // shared view's filter, so they cannot be interleaved with other uses of that
                // view.
                int idIndex = ColumnIndex(reader, schemaTable, "Id");
                int titleIndex = ColumnIndex(reader, schemaTable, "Title");
                int catalogueNumberIndex = ColumnIndex(reader, schemaTable, "CatalogueNumber");
                int value1Index = ColumnIndex(reader, schemaTable, "Value1");
                int donorFirstNameIndex = ColumnIndex(reader, schemaTable, "DonorFirstName");
                int donorLastNameIndex = ColumnIndex(reader, schemaTable, "DonorLastName");
                int categoryIndex = ColumnIndex(reader, schemaTable, "Category");
                int typeIndex = ColumnIndex(reader, schemaTable, "Type");
                int companyIndex = ColumnIndex(reader, schemaTable, "Company");
                int address1Index = ColumnIndex(reader, schemaTable, "Address1");
                int address2Index = ColumnIndex(reader, schemaTable, "Address2");
                int cityIndex = ColumnIndex(reader, schemaTable, "City");
                int phoneIndex = ColumnIndex(reader, schemaTable, "Phone");
                int stateIndex = ColumnIndex(reader, schemaTable, "State");
                int zipIndex = ColumnIndex(reader, schemaTable, "Zip");
                int descriptionIndex = ColumnIndex(reader, schemaTable, "Description");
                int description2Index = ColumnIndex(reader, schemaTable, "Description2");
                int description3Index = ColumnIndex(reader, schemaTable, "Description3");
                int description4Index = ColumnIndex(reader, schemaTable, "Description4");
                int ifSurchargeIndex = ColumnIndex(reader, schemaTable, "IfSurcharge");
                int item1Index = ColumnIndex(reader, schemaTable, "Item1");
                int item2Index = ColumnIndex(reader, schemaTable, "Item2");
                int item3Index = ColumnIndex(reader, schemaTable, "Item3");
                int item4Index = ColumnIndex(reader, schemaTable, "Item4");
                int startingBidIndex = ColumnIndex(reader, schemaTable, "StartingBid");
                int incrementIndex = ColumnIndex(reader, schemaTable, "Increment");
                int labelChoiceIndex = ColumnIndex(reader, schemaTable, "LabelChoice");
                int itemDateIndex = ColumnIndex(reader, schemaTable, "ItemDate");
                // ItemDate wins when a reader has both names. ItemDt is tried only when ItemDate
                // is missing, and if neither exists the index stays -1 and ItemDate stays null.
                if (itemDateIndex < 0)
                    itemDateIndex = ColumnIndex(reader, schemaTable, "ItemDt");
                int emailIndex = ColumnIndex(reader, schemaTable, "Email");
                int webAddressIndex = ColumnIndex(reader, schemaTable, "WebAddress");
                int bidIDIndex = ColumnIndex(reader, schemaTable, "BidID");
                int firstNameIndex = ColumnIndex(reader, schemaTable, "FirstName");
                int lastNameIndex = ColumnIndex(reader, schemaTable, "LastName");
                int amountOfBidIndex = ColumnIndex(reader, schemaTable, "AmountOfBid");
                // GroupID and GroupCatID are looked up like the rest. Only their mapping below
                // differs, ignoring frmPath.
                int groupIDIndex = ColumnIndex(reader, schemaTable, "GroupID");
                int basketItemIDIndex = ColumnIndex(reader, schemaTable, "BasketItemID");
                int groupCatIDIndex = ColumnIndex(reader, schemaTable, "GroupCatID");
                int basketCatIDIndex = ColumnIndex(reader, schemaTable, "BasketCatID");
                // The ordinal test comes first in every assignment, so IsDBNull never sees -1. The
                // (DateTime?) cast gives the ItemDate conditional a common nullable type. With the
                // search query, an item with three bids yields three rows and so three Items with
                // the same Id. An item without bids yields one Item whose BidID and AmountOfBid
                // are 0 and whose bidder names are null.
                return new Item
                {
                    Id = idIndex < 0 || reader.IsDBNull(idIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(idIndex)) : reader.GetInt32(idIndex),
                    Title = titleIndex < 0 || reader.IsDBNull(titleIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(titleIndex)) : reader.GetString(titleIndex),
                    CatalogueNumber = catalogueNumberIndex < 0 || reader.IsDBNull(catalogueNumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(catalogueNumberIndex)) : reader.GetInt32(catalogueNumberIndex),
                    Value1 = value1Index < 0 || reader.IsDBNull(value1Index) ? 0 : frmPath ? Convert.ToDecimal(reader.GetValue(value1Index)) : reader.GetDecimal(value1Index),
                    DonorFirstName = donorFirstNameIndex < 0 || reader.IsDBNull(donorFirstNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(donorFirstNameIndex)) : reader.GetString(donorFirstNameIndex),
                    DonorLastName = donorLastNameIndex < 0 || reader.IsDBNull(donorLastNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(donorLastNameIndex)) : reader.GetString(donorLastNameIndex),
                    Category = categoryIndex < 0 || reader.IsDBNull(categoryIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(categoryIndex)) : reader.GetString(categoryIndex),
                    Type = typeIndex < 0 || reader.IsDBNull(typeIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(typeIndex)) : reader.GetString(typeIndex),
                    Company = companyIndex < 0 || reader.IsDBNull(companyIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(companyIndex)) : reader.GetString(companyIndex),
                    Address1 = address1Index < 0 || reader.IsDBNull(address1Index) ? null : frmPath ? Convert.ToString(reader.GetValue(address1Index)) : reader.GetString(address1Index),
                    Address2 = address2Index < 0 || reader.IsDBNull(address2Index) ? null : frmPath ? Convert.ToString(reader.GetValue(address2Index)) : reader.GetString(address2Index),
                    City = cityIndex < 0 || reader.IsDBNull(cityIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(cityIndex)) : reader.GetString(cityIndex),
                    Phone = phoneIndex < 0 || reader.IsDBNull(phoneIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(phoneIndex)) : reader.GetString(phoneIndex),
                    State = stateIndex < 0 || reader.IsDBNull(stateIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(stateIndex)) : reader.GetString(stateIndex),
                    Zip = zipIndex < 0 || reader.IsDBNull(zipIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(zipIndex)) : reader.GetString(zipIndex),
                    Description = descriptionIndex < 0 || reader.IsDBNull(descriptionIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(descriptionIndex)) : reader.GetString(descriptionIndex),
                    Description2 = description2Index < 0 || reader.IsDBNull(description2Index) ? null : frmPath ? Convert.ToString(reader.GetValue(description2Index)) : reader.GetString(description2Index),
                    Description3 = description3Index < 0 || reader.IsDBNull(description3Index) ? null : frmPath ? Convert.ToString(reader.GetValue(description3Index)) : reader.GetString(description3Index),
                    Description4 = description4Index < 0 || reader.IsDBNull(description4Index) ? null : frmPath ? Convert.ToString(reader.GetValue(description4Index)) : reader.GetString(description4Index),
                    IfSurcharge = ifSurchargeIndex < 0 || reader.IsDBNull(ifSurchargeIndex) ? false : frmPath ? Convert.ToBoolean(reader.GetValue(ifSurchargeIndex)) : reader.GetBoolean(ifSurchargeIndex),
                    Item1 = item1Index < 0 || reader.IsDBNull(item1Index) ? null : frmPath ? Convert.ToString(reader.GetValue(item1Index)) : reader.GetString(item1Index),
                    Item2 = item2Index < 0 || reader.IsDBNull(item2Index) ? null : frmPath ? Convert.ToString(reader.GetValue(item2Index)) : reader.GetString(item2Index),
                    Item3 = item3Index < 0 || reader.IsDBNull(item3Index) ? null : frmPath ? Convert.ToString(reader.GetValue(item3Index)) : reader.GetString(item3Index),
                    Item4 = item4Index < 0 || reader.IsDBNull(item4Index) ? null : frmPath ? Convert.ToString(reader.GetValue(item4Index)) : reader.GetString(item4Index),
                    StartingBid = startingBidIndex < 0 || reader.IsDBNull(startingBidIndex) ? 0 : frmPath ? Convert.ToDecimal(reader.GetValue(startingBidIndex)) : reader.GetDecimal(startingBidIndex),
                    Increment = incrementIndex < 0 || reader.IsDBNull(incrementIndex) ? 0 : frmPath ? Convert.ToDecimal(reader.GetValue(incrementIndex)) : reader.GetDecimal(incrementIndex),
                    LabelChoice = labelChoiceIndex < 0 || reader.IsDBNull(labelChoiceIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(labelChoiceIndex)) : reader.GetString(labelChoiceIndex),
                    ItemDate = itemDateIndex < 0 || reader.IsDBNull(itemDateIndex) ? (DateTime?)null : frmPath ? Convert.ToDateTime(reader.GetValue(itemDateIndex)) : reader.GetDateTime(itemDateIndex),
                    Email = emailIndex < 0 || reader.IsDBNull(emailIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(emailIndex)) : reader.GetString(emailIndex),
                    WebAddress = webAddressIndex < 0 || reader.IsDBNull(webAddressIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(webAddressIndex)) : reader.GetString(webAddressIndex),
                    BidID = bidIDIndex < 0 || reader.IsDBNull(bidIDIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(bidIDIndex)) : reader.GetInt32(bidIDIndex),
                    FirstName = firstNameIndex < 0 || reader.IsDBNull(firstNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(firstNameIndex)) : reader.GetString(firstNameIndex),
                    LastName = lastNameIndex < 0 || reader.IsDBNull(lastNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(lastNameIndex)) : reader.GetString(lastNameIndex),
                    AmountOfBid = amountOfBidIndex < 0 || reader.IsDBNull(amountOfBidIndex) ? 0 : frmPath ? Convert.ToDecimal(reader.GetValue(amountOfBidIndex)) : reader.GetDecimal(amountOfBidIndex),
                    GroupID = groupIDIndex < 0 || reader.IsDBNull(groupIDIndex) ? 0 : Convert.ToInt32(reader.GetValue(groupIDIndex)),
                    BasketItemID = basketItemIDIndex < 0 || reader.IsDBNull(basketItemIDIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(basketItemIDIndex)) : reader.GetString(basketItemIDIndex),
                    GroupCatID = groupCatIDIndex < 0 || reader.IsDBNull(groupCatIDIndex) ? 0 : Convert.ToInt32(reader.GetValue(groupCatIDIndex)),
                    BasketCatID = basketCatIDIndex < 0 || reader.IsDBNull(basketCatIDIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(basketCatIDIndex)) : reader.GetString(basketCatIDIndex),
                };
            }
        }
    }
}
