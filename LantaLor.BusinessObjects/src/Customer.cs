/*
 * Holds one attendee row and builds it from any IDataReader already positioned on a row. Create
 * reads the reader's schema table once. It asks ColumnIndex for every column's ordinal, and
 * ColumnIndex asks ColumnExists, which re-filters that table's DefaultView by ColumnName. Only
 * after all ordinals are known does the object initializer read the values. A missing column or a
 * DBNull cell gives the property its type default: null, 0 or false. frmPath chooses between
 * Convert on the raw value and the reader's typed getters.
 */
using System;
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// One attendee (bidder) with partner, paddle number, table, lookup values and the express
    /// checkout flag.
    /// </summary>
    public class Customer : BaseObject<int>
    {
        /// <summary>
        /// Null when the reader has no FirstName column or the cell is DBNull; every string
        /// property below follows the same rule.
        /// </summary>
        public virtual string FirstName { get; set; }
        public virtual string LastName { get; set; }
        public virtual string MiddleName { get; set; }
        public virtual string Title { get; set; }
        public virtual string PartnerFirstName { get; set; }
        public virtual string PartnerLastName { get; set; }
        public virtual string PartnerMiddleName { get; set; }
        public virtual string PartnerTitle { get; set; }
        /// <summary>
        /// Stays 0 when the column is absent or DBNull. On the typed path GetInt32 needs a 32-bit
        /// integer column and does not convert. The item search query exposes this same
        /// Customers.PaddleNumber as BidID.
        /// </summary>
        public virtual int PaddleNumber { get; set; }
        /// <summary>
        /// Kept as text, so a value such as "07" stays "07" on the typed path. A numeric file cell
        /// 7 read with frmPath comes back as "7".
        /// </summary>
        public virtual string TableNumber { get; set; }
        public virtual string Classification { get; set; }
        public virtual string Sponsor { get; set; }
        /// <summary>
        /// False when absent or DBNull. With frmPath, Convert.ToBoolean turns a number into true
        /// when it is non-zero (1 gives true, 0 gives false) and parses "True"/"False" text. Other
        /// text such as "yes" throws FormatException.
        /// </summary>
        public virtual bool IfExpress { get; set; }
        public virtual string Address1 { get; set; }
        public virtual string Address2 { get; set; }
        public virtual string City { get; set; }
        public virtual string Phone { get; set; }
        public virtual string State { get; set; }
        public virtual string Zip { get; set; }
        public virtual string Payment { get; set; }
        /// <summary>
        /// The four attendee slots are separate columns, each mapped on its own, so any of them can
        /// be null while the others are set.
        /// </summary>
        public virtual string Attendee1 { get; set; }
        public virtual string Attendee2 { get; set; }
        public virtual string Attendee3 { get; set; }
        public virtual string Attendee4 { get; set; }
        public virtual string Email { get; set; }
        public virtual string Company { get; set; }

        /// <summary>
        /// Same ColumnName filter as in Bid, on a schema table read once per row. It returns false
        /// when the reader gives no schema.
        /// </summary>
        private static bool ColumnExists(DataTable schemaTable, string columnName)
        {
            // Assigning RowFilter replaces the filter left by the previous lookup, so the one
            // shared view answers only for the name asked now. Create relies on this across its 27
            // lookups.
            if (schemaTable != null)
                schemaTable.DefaultView.RowFilter = string.Format("ColumnName= '{0}'", columnName);
            // The schema table has one row per reader column, so a present column leaves exactly
            // one row in the view and Count is 1. With no schema every lookup returns false, and
            // every property keeps its default.
            return (schemaTable != null && schemaTable.DefaultView.Count > 0);
        }

        /// <summary>
        /// Ordinal of the column, or -1 when the reader has no such column.
        /// </summary>
        private static int ColumnIndex(IDataReader reader, DataTable schemaTable, string columnName)
        {
            // GetOrdinal is called only after the schema confirms the name, so it is never asked
            // for a column the reader lacks. -1 is the sentinel that Create tests with "< 0".
            return ColumnExists(schemaTable, columnName) ? reader.GetOrdinal(columnName) : -1;
        }

        /// <summary>
        /// Maps an attendee row. A column the reader does not have leaves its property at the
        /// default. With frmPath set, values go through Convert, so file cells of any stored type
        /// map.
        /// </summary>
        public static Customer Create(IDataReader reader, bool frmPath = false)
        {
            // The schema is read once per row; every column is looked up in it.
            using (DataTable schemaTable = reader.GetSchemaTable())
            {
                // All 27 ordinals are resolved before any value is read, because each lookup
                // rewrites the same view's filter. Their order does not change the result.
                int idIndex = ColumnIndex(reader, schemaTable, "Id");
                int firstNameIndex = ColumnIndex(reader, schemaTable, "FirstName");
                int lastNameIndex = ColumnIndex(reader, schemaTable, "LastName");
                int middleNameIndex = ColumnIndex(reader, schemaTable, "MiddleName");
                int titleIndex = ColumnIndex(reader, schemaTable, "Title");
                int partnerFirstNameIndex = ColumnIndex(reader, schemaTable, "PartnerFirstName");
                int partnerLastNameIndex = ColumnIndex(reader, schemaTable, "PartnerLastName");
                int partnerMiddleNameIndex = ColumnIndex(reader, schemaTable, "PartnerMiddleName");
                int partnerTitleIndex = ColumnIndex(reader, schemaTable, "PartnerTitle");
                int paddleNumberIndex = ColumnIndex(reader, schemaTable, "PaddleNumber");
                int tableNumberIndex = ColumnIndex(reader, schemaTable, "TableNumber");
                int classificationIndex = ColumnIndex(reader, schemaTable, "Classification");
                int sponsorIndex = ColumnIndex(reader, schemaTable, "Sponsor");
                int ifExpressIndex = ColumnIndex(reader, schemaTable, "IfExpress");
                int address1Index = ColumnIndex(reader, schemaTable, "Address1");
                int address2Index = ColumnIndex(reader, schemaTable, "Address2");
                int cityIndex = ColumnIndex(reader, schemaTable, "City");
                int phoneIndex = ColumnIndex(reader, schemaTable, "Phone");
                int stateIndex = ColumnIndex(reader, schemaTable, "State");
                int zipIndex = ColumnIndex(reader, schemaTable, "Zip");
                int paymentIndex = ColumnIndex(reader, schemaTable, "Payment");
                int attendee1Index = ColumnIndex(reader, schemaTable, "Attendee1");
                int attendee2Index = ColumnIndex(reader, schemaTable, "Attendee2");
                int attendee3Index = ColumnIndex(reader, schemaTable, "Attendee3");
                int attendee4Index = ColumnIndex(reader, schemaTable, "Attendee4");
                int emailIndex = ColumnIndex(reader, schemaTable, "Email");
                int companyIndex = ColumnIndex(reader, schemaTable, "Company");
                // Each assignment tests the ordinal first, and || short-circuits, so IsDBNull is
                // never given -1. Then DBNull gives the default, and only then does frmPath pick
                // the reader. Example: a PaddleNumber cell holding the double 12.5 becomes 12
                // through Convert.ToInt32, which rounds halves to even. On the typed path the same
                // cell makes GetInt32 throw.
                return new Customer
                {
                    Id = idIndex < 0 || reader.IsDBNull(idIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(idIndex)) : reader.GetInt32(idIndex),
                    FirstName = firstNameIndex < 0 || reader.IsDBNull(firstNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(firstNameIndex)) : reader.GetString(firstNameIndex),
                    LastName = lastNameIndex < 0 || reader.IsDBNull(lastNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(lastNameIndex)) : reader.GetString(lastNameIndex),
                    MiddleName = middleNameIndex < 0 || reader.IsDBNull(middleNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(middleNameIndex)) : reader.GetString(middleNameIndex),
                    Title = titleIndex < 0 || reader.IsDBNull(titleIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(titleIndex)) : reader.GetString(titleIndex),
                    PartnerFirstName = partnerFirstNameIndex < 0 || reader.IsDBNull(partnerFirstNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(partnerFirstNameIndex)) : reader.GetString(partnerFirstNameIndex),
                    PartnerLastName = partnerLastNameIndex < 0 || reader.IsDBNull(partnerLastNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(partnerLastNameIndex)) : reader.GetString(partnerLastNameIndex),
                    PartnerMiddleName = partnerMiddleNameIndex < 0 || reader.IsDBNull(partnerMiddleNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(partnerMiddleNameIndex)) : reader.GetString(partnerMiddleNameIndex),
                    PartnerTitle = partnerTitleIndex < 0 || reader.IsDBNull(partnerTitleIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(partnerTitleIndex)) : reader.GetString(partnerTitleIndex),
                    PaddleNumber = paddleNumberIndex < 0 || reader.IsDBNull(paddleNumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(paddleNumberIndex)) : reader.GetInt32(paddleNumberIndex),
                    TableNumber = tableNumberIndex < 0 || reader.IsDBNull(tableNumberIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(tableNumberIndex)) : reader.GetString(tableNumberIndex),
                    Classification = classificationIndex < 0 || reader.IsDBNull(classificationIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(classificationIndex)) : reader.GetString(classificationIndex),
                    Sponsor = sponsorIndex < 0 || reader.IsDBNull(sponsorIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(sponsorIndex)) : reader.GetString(sponsorIndex),
                    IfExpress = ifExpressIndex < 0 || reader.IsDBNull(ifExpressIndex) ? false : frmPath ? Convert.ToBoolean(reader.GetValue(ifExpressIndex)) : reader.GetBoolean(ifExpressIndex),
                    Address1 = address1Index < 0 || reader.IsDBNull(address1Index) ? null : frmPath ? Convert.ToString(reader.GetValue(address1Index)) : reader.GetString(address1Index),
                    Address2 = address2Index < 0 || reader.IsDBNull(address2Index) ? null : frmPath ? Convert.ToString(reader.GetValue(address2Index)) : reader.GetString(address2Index),
                    City = cityIndex < 0 || reader.IsDBNull(cityIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(cityIndex)) : reader.GetString(cityIndex),
                    Phone = phoneIndex < 0 || reader.IsDBNull(phoneIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(phoneIndex)) : reader.GetString(phoneIndex),
                    State = stateIndex < 0 || reader.IsDBNull(stateIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(stateIndex)) : reader.GetString(stateIndex),
                    Zip = zipIndex < 0 || reader.IsDBNull(zipIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(zipIndex)) : reader.GetString(zipIndex),
                    Payment = paymentIndex < 0 || reader.IsDBNull(paymentIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(paymentIndex)) : reader.GetString(paymentIndex),
                    Attendee1 = attendee1Index < 0 || reader.IsDBNull(attendee1Index) ? null : frmPath ? Convert.ToString(reader.GetValue(attendee1Index)) : reader.GetString(attendee1Index),
                    Attendee2 = attendee2Index < 0 || reader.IsDBNull(attendee2Index) ? null : frmPath ? Convert.ToString(reader.GetValue(attendee2Index)) : reader.GetString(attendee2Index),
                    Attendee3 = attendee3Index < 0 || reader.IsDBNull(attendee3Index) ? null : frmPath ? Convert.ToString(reader.GetValue(attendee3Index)) : reader.GetString(attendee3Index),
                    Attendee4 = attendee4Index < 0 || reader.IsDBNull(attendee4Index) ? null : frmPath ? Convert.ToString(reader.GetValue(attendee4Index)) : reader.GetString(attendee4Index),
                    Email = emailIndex < 0 || reader.IsDBNull(emailIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(emailIndex)) : reader.GetString(emailIndex),
                    Company = companyIndex < 0 || reader.IsDBNull(companyIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(companyIndex)) : reader.GetString(companyIndex),
                };
            }
        }
    }
}
