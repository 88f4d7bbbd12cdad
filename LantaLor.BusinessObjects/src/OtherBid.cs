/*
 * Turns the current row of an IDataReader into an OtherBid, so the caller must have positioned the
 * reader on a row first. The three factories differ only in how they treat missing columns. The
 * one-argument Create throws on them. CreateNew points them at column 0. The two-argument Create
 * marks them with -1 and leaves the property at its default. The last two share ColumnExists,
 * which fetches the schema table again for every column it checks. Calling one of them therefore
 * fetches the schema seven times for each row read.
 */
using System;
using System.Data;
using LantaLor.BusinessObjects.Abstracts;
using System.ComponentModel;

namespace LantaLor.BusinessObjects
{
	/// <summary>
	/// A bid outside the catalogue, listed against a paddle number with invoice and name details.
	/// </summary>
	public class OtherBid : BaseObject<int>
	{
        /// <summary>
        /// DisplayNameAttribute supplies the label that TypeDescriptor-based UI, such as grids and
        /// property editors, shows in place of the property name.
        /// </summary>
        [DisplayName("Bidder#")]
        public virtual int PaddleNumber { get; set; }

        /// <summary>
        /// Every factory maps a null cell to 0, so a stored null and a zero amount look the same
        /// after mapping.
        /// </summary>
        public virtual decimal Amount { get; set; }

        /// <summary>
        /// The label "Receipt" replaces the property name wherever display names are read through
        /// TypeDescriptor.
        /// </summary>
        [DisplayName("Receipt")]
        public virtual string ItemName { get; set; }

        /// <summary>
        /// Held as text, so outside the frmPath Convert path the cell must come back from the
        /// reader as a string for GetString to read it.
        /// </summary>
        public virtual string InvoiceValue { get; set; }

        public virtual string FirstName { get; set; }

        public virtual string LastName { get; set; }

		/// <summary>
		/// Strict mapper. All seven columns must exist, or GetOrdinal throws.
		/// </summary>
		public static OtherBid Create(IDataReader reader)
		{
			// Every ordinal is resolved before any value is read, so a missing column throws here
			// and no half-filled object is built.
			int idIndex = reader.GetOrdinal("Id");
			int paddleNumberIndex = reader.GetOrdinal("PaddleNumber");
			int amountIndex = reader.GetOrdinal("Amount");
			int itemNameIndex = reader.GetOrdinal("ItemName");
			int invoiceValueIndex = reader.GetOrdinal("InvoiceValue");
			int firstNameIndex = reader.GetOrdinal("FirstName");
			int lastNameIndex = reader.GetOrdinal("LastName");
			// A null cell becomes 0 for numbers and null for text. A non-null cell must already
			// have the property's type.
			return new OtherBid
			{
				Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
				PaddleNumber = reader.IsDBNull(paddleNumberIndex) ? 0 : reader.GetInt32(paddleNumberIndex),
				Amount = reader.IsDBNull(amountIndex) ? 0 : reader.GetDecimal(amountIndex),
				ItemName = reader.IsDBNull(itemNameIndex) ? null : reader.GetString(itemNameIndex),
				InvoiceValue = reader.IsDBNull(invoiceValueIndex) ? null : reader.GetString(invoiceValueIndex),
				FirstName = reader.IsDBNull(firstNameIndex) ? null : reader.GetString(firstNameIndex),
				LastName = reader.IsDBNull(lastNameIndex) ? null : reader.GetString(lastNameIndex),
			};
		}
        /// <summary>
        /// Lenient mapper. An absent column leaves its index at 0, so that property reads column 0
        /// instead. For example, with no LastName column, LastName takes the Id cell and GetString
        /// fails if that cell is an integer.
        /// </summary>
        public static OtherBid CreateNew(IDataReader reader)
        {
            // Starting at 0 rather than -1 means the value checks below never see a sentinel, so
            // an absent column silently aliases column 0.
            int idIndex = 0;
            if (ColumnExists(reader, "Id"))
                idIndex = reader.GetOrdinal("Id");
            // Each index below follows the same pattern: column 0 stays in use unless the named
            // column is found.
            int paddleNumberIndex = 0;
            if (ColumnExists(reader, "PaddleNumber"))
                paddleNumberIndex = reader.GetOrdinal("PaddleNumber");
            int amountIndex = 0;
            if (ColumnExists(reader, "Amount"))
                amountIndex = reader.GetOrdinal("Amount");
            int itemNameIndex = 0;
            if (ColumnExists(reader, "ItemName"))
                itemNameIndex = reader.GetOrdinal("ItemName");
            int invoiceValueIndex = 0;
            if (ColumnExists(reader, "InvoiceValue"))
                invoiceValueIndex = reader.GetOrdinal("InvoiceValue");
            int firstNameIndex = 0;
            if (ColumnExists(reader, "FirstName"))
                firstNameIndex = reader.GetOrdinal("FirstName");
            int lastNameIndex = 0;
            if (ColumnExists(reader, "LastName"))
                lastNameIndex = reader.GetOrdinal("LastName");
            // Unlike the two-argument Create, none of these reads goes through Convert, so an
            // aliased column 0 must also match the property's type.
            return new OtherBid
            {
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
                PaddleNumber = reader.IsDBNull(paddleNumberIndex) ? 0 : reader.GetInt32(paddleNumberIndex),
                Amount = reader.IsDBNull(amountIndex) ? 0 : reader.GetDecimal(amountIndex),
                ItemName = reader.IsDBNull(itemNameIndex) ? null : reader.GetString(itemNameIndex),
                InvoiceValue = reader.IsDBNull(invoiceValueIndex) ? null : reader.GetString(invoiceValueIndex),
                FirstName = reader.IsDBNull(firstNameIndex) ? null : reader.GetString(firstNameIndex),
                LastName = reader.IsDBNull(lastNameIndex) ? null : reader.GetString(lastNameIndex),
            };
        }

        /// <summary>
        /// Same schema-table scan as in Bid. It returns false when the reader gives no schema.
        /// </summary>
        private static bool ColumnExists(IDataReader reader, string columnName)
        {
            // The schema table has one row per result column with a ColumnName field. The using
            // block disposes it once the count has been taken.
            using (DataTable schemaTable = reader.GetSchemaTable())
            {
                // The filter is a DataView expression. Narrowing the default view to rows whose
                // ColumnName matches makes Count the number of matches.
                if (schemaTable != null)
                    schemaTable.DefaultView.RowFilter = string.Format("ColumnName= '{0}'", columnName);
                // When no schema is available, the column is reported absent, so the caller keeps
                // its default index.
                return (schemaTable != null && schemaTable.DefaultView.Count > 0);
            }
        }

        /// <summary>
        /// Calling Create with one argument binds to the strict overload above. This overload runs
        /// only when frmPath is passed explicitly. With frmPath set, every field, text included,
        /// goes through Convert, so cells of any stored type map. An absent column leaves its
        /// property at the default.
        /// </summary>
        public static OtherBid Create(IDataReader reader, bool frmPath = false)
        {
            // Each index stays at -1 unless ColumnExists finds the column. The value checks below
            // test this sentinel first, so IsDBNull and the getters are never called with -1.
            int idIndex = -1;
            if (ColumnExists(reader, "Id"))
                idIndex = reader.GetOrdinal("Id");
            int paddleNumberIndex = -1;
            if (ColumnExists(reader, "PaddleNumber"))
                paddleNumberIndex = reader.GetOrdinal("PaddleNumber");
            int amountIndex = -1;
            if (ColumnExists(reader, "Amount"))
                amountIndex = reader.GetOrdinal("Amount");
            int itemNameIndex = -1;
            if (ColumnExists(reader, "ItemName"))
                itemNameIndex = reader.GetOrdinal("ItemName");
            int invoiceValueIndex = -1;
            if (ColumnExists(reader, "InvoiceValue"))
                invoiceValueIndex = reader.GetOrdinal("InvoiceValue");
            int firstNameIndex = -1;
            if (ColumnExists(reader, "FirstName"))
                firstNameIndex = reader.GetOrdinal("FirstName");
            int lastNameIndex = -1;
            if (ColumnExists(reader, "LastName"))
                lastNameIndex = reader.GetOrdinal("LastName");
            // With frmPath set, a PaddleNumber cell stored as the text "42" becomes 42, and an
            // Amount stored as the double 12.5 becomes 12.5m. Without frmPath, the same cells must
            // already be int and decimal for GetInt32 and GetDecimal.
            return new OtherBid
            {
                Id = idIndex < 0 || reader.IsDBNull(idIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(idIndex)) : reader.GetInt32(idIndex),
                PaddleNumber = paddleNumberIndex < 0 || reader.IsDBNull(paddleNumberIndex) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(paddleNumberIndex)) : reader.GetInt32(paddleNumberIndex),
                Amount = amountIndex < 0 || reader.IsDBNull(amountIndex) ? 0 : frmPath ? Convert.ToDecimal(reader.GetValue(amountIndex)) : reader.GetDecimal(amountIndex),
                ItemName = itemNameIndex < 0 || reader.IsDBNull(itemNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(itemNameIndex)) : reader.GetString(itemNameIndex),
                InvoiceValue = invoiceValueIndex < 0 || reader.IsDBNull(invoiceValueIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(invoiceValueIndex)) : reader.GetString(invoiceValueIndex),
                FirstName = firstNameIndex < 0 || reader.IsDBNull(firstNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(firstNameIndex)) : reader.GetString(firstNameIndex),
                LastName = lastNameIndex < 0 || reader.IsDBNull(lastNameIndex) ? null : frmPath ? Convert.ToString(reader.GetValue(lastNameIndex)) : reader.GetString(lastNameIndex),
            };
        }


    }
}
