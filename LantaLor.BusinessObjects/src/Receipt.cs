/*
 * Holds one receipt line and builds it from a data reader row. Database nulls become 0, null or
 * false, and all four columns must be present.
 */
using System;
using System.Text;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using LantaLor.BusinessObjects.Validators;
using LantaLor.BusinessObjects.Helpers;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Unlike the other entities, this class declares its own Id and has no BaseObject base.
    /// </summary>
    public class Receipt
    {
         public virtual Int32 Id { get; set; }
        /// <summary>
        /// The DisplayName attribute sets the label that UI and validation code shows for this
        /// property.
        /// </summary>
        [DisplayName("Fund an Item Name/Purpose")]
        public virtual String ItemName { get; set; }
        public virtual Decimal Amount { get; set; }
        public virtual Boolean InvoiceValue { get; set; }
        /// <summary>
        /// GetOrdinal throws when any of Id, ItemName, Amount or InvoiceValue is absent, and a
        /// value of a mismatched type makes the typed getter fail.
        /// </summary>
        public static Receipt Create(System.Data.IDataReader reader)
        {
            int fldId = reader.GetOrdinal("Id");
             int fldItemName = reader.GetOrdinal("ItemName");
              int fldAmount = reader.GetOrdinal("Amount");
               int fldInvoiceValue = reader.GetOrdinal("InvoiceValue");
            return new Receipt
            {
                  Id = reader.IsDBNull(fldId) ? 0 : reader.GetInt32(fldId),
                ItemName = reader.IsDBNull(fldItemName) ? null : reader.GetString(fldItemName),
                Amount = reader.IsDBNull(fldAmount) ? Decimal.Zero : reader.GetDecimal(fldAmount),
                InvoiceValue = (reader.IsDBNull(fldInvoiceValue)) ? false : reader.GetBoolean(fldInvoiceValue)

            };
        }
    }
         
}
