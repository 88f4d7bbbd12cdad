/*
 * Defines a payment record and builds it from a data reader row, with each database null turned
 * into a zero, false or null default. One factory needs every column to be present and of the
 * exact type. The other looks up each column through the reader's schema table and can convert
 * loosely typed values when frmPath is true. The schema helper is used only by that second
 * factory.
 */
using System;
using System.Text;
using System.Data;
using System.ComponentModel.DataAnnotations;
using LantaLor.BusinessObjects.Validators;
using LantaLor.BusinessObjects.Helpers;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    public class Payment : BaseObject<Int32>
    {
          public virtual Int32 CustomerId { get; set; }
        public virtual String Method { get; set; }
        public virtual Int32 InvoiceNumber { get; set; }
        public virtual Decimal Amount { get; set; }
        public virtual Int32 PaddleNumber { get; set; }
        public virtual String FirstName { get; set; }
        public virtual String LastName { get; set; }
        public virtual Boolean Express { get; set; }
        /// <summary>
        /// GetOrdinal throws if any of the nine columns is missing from the reader, so this
        /// overload fits only queries that select the full payment row. A call with just a reader
        /// binds here, not to the optional-parameter overload, because C# prefers the candidate
        /// that needs no default-filled argument.
        /// </summary>
        public static Payment Create(System.Data.IDataReader reader)
        {
            int fldId = reader.GetOrdinal("Id");
             int fldCustomerId = reader.GetOrdinal("CustomerID");
               int fldMethod = reader.GetOrdinal("Method");
                int fldInvoiceNumber = reader.GetOrdinal("InvoiceNumber");
                 int fldAmount = reader.GetOrdinal("Amount");
                  int fldPaddleNumber = reader.GetOrdinal("PaddleNumber");
                   int fldFirstName = reader.GetOrdinal("FirstName");
                     int fldLastName = reader.GetOrdinal("LastName");
                      int fldExpress = reader.GetOrdinal("Express");
            return new Payment
            {
                  Id = reader.IsDBNull(fldId) ? 0 : reader.GetInt32(fldId),
                CustomerId = reader.IsDBNull(fldCustomerId) ? 0 : reader.GetInt32(fldCustomerId),
                Method = reader.IsDBNull(fldMethod) ? null : reader.GetString(fldMethod),
                InvoiceNumber = reader.IsDBNull(fldInvoiceNumber) ? 0 : reader.GetInt32(fldInvoiceNumber),
                Amount = reader.IsDBNull(fldAmount) ? Decimal.Zero : reader.GetDecimal(fldAmount),
                PaddleNumber = reader.IsDBNull(fldPaddleNumber) ? 0 : reader.GetInt32(fldPaddleNumber),
                FirstName = reader.IsDBNull(fldFirstName) ? null : reader.GetString(fldFirstName),
                LastName = reader.IsDBNull(fldLastName) ? null : reader.GetString(fldLastName),
                Express = (reader.IsDBNull(fldExpress)) ? false : reader.GetBoolean(fldExpress)

            };
        }
         /// <summary>
         /// Applies a row filter on ColumnName to the reader's schema table and reports whether any
         /// row matches. A null schema counts as no match. The schema table is disposed when the
         /// check ends.
         /// </summary>
         private static bool ColumnExists(System.Data.IDataReader reader, string columnName)
        {
            // The schema is rebuilt on every call, so the second Create overload fetches it nine
            // times per row.
            using (DataTable schema = reader.GetSchemaTable())
            {
                if (schema != null)
                    schema.DefaultView.RowFilter = string.Format("ColumnName= '{0}'", columnName);
                return (schema != null && schema.DefaultView.Count > 0);
            }
        } 
         /// <summary>
         /// For each column that is found, its ordinal is resolved. A column that is not found
         /// keeps ordinal 0, so its property is read from the reader's first column. frmPath must
         /// be passed explicitly to reach this overload.
         /// </summary>
         public static Payment Create(System.Data.IDataReader reader,bool frmPath=false)
         {
             int fldId = 0;
             if (ColumnExists( reader,"Id"))
                 fldId=reader.GetOrdinal("Id");
              int fldCustomerId = 0;
              if (ColumnExists(reader, "CustomerID"))
                  fldCustomerId=reader.GetOrdinal("CustomerID");
                int fldMethod = 0;
                if (ColumnExists(reader, "Method"))
                    fldMethod=reader.GetOrdinal("Method");
                 int fldInvoiceNumber = 0;
                 if (ColumnExists(reader, "InvoiceNumber"))
                     fldInvoiceNumber=reader.GetOrdinal("InvoiceNumber");
                  int fldAmount = 0;
                  if (ColumnExists(reader, "Amount"))
                      fldAmount=reader.GetOrdinal("Amount");
                   int fldPaddleNumber = 0;
                   if (ColumnExists(reader, "PaddleNumber"))
                       fldPaddleNumber=reader.GetOrdinal("PaddleNumber");
                    int fldFirstName = 0;
                    if (ColumnExists(reader, "FirstName"))
                        fldFirstName=reader.GetOrdinal("FirstName");
                      int fldLastName = 0;
                      if (ColumnExists(reader, "LastName"))
                          fldLastName=reader.GetOrdinal("LastName");
                       int fldExpress = 0;
                       if (ColumnExists(reader, "Express"))
                           fldExpress = reader.GetOrdinal("Express");
            // The null check runs before the frmPath choice, so both paths return the same
            // defaults for database nulls. With frmPath true, GetValue plus Convert accepts values
            // of other types, for example an Int64 value of 42 becomes 42, and a double 2.5
            // becomes 2 under Convert's round-half-to-even rule.
            return new Payment
            {
                  Id = reader.IsDBNull(fldId) ? 0 : frmPath ? Convert.ToInt32(reader.GetValue(fldId)) : reader.GetInt32(fldId),
                CustomerId = reader.IsDBNull(fldCustomerId) ? 0 : frmPath ?  Convert.ToInt32(reader.GetValue(fldCustomerId)) : reader.GetInt32(fldCustomerId),
                Method = reader.IsDBNull(fldMethod) ? null : frmPath ?  Convert.ToString(reader.GetValue(fldMethod)) : reader.GetString(fldMethod),
                InvoiceNumber = reader.IsDBNull(fldInvoiceNumber) ? 0 : frmPath ?  Convert.ToInt32(reader.GetValue(fldInvoiceNumber)) : reader.GetInt32(fldInvoiceNumber),
                Amount = reader.IsDBNull(fldAmount) ? Decimal.Zero : frmPath ?  Convert.ToDecimal(reader.GetValue(fldAmount)) : reader.GetDecimal(fldAmount),
                PaddleNumber = reader.IsDBNull(fldPaddleNumber) ? 0 : frmPath ?  Convert.ToInt32(reader.GetValue(fldPaddleNumber)) : reader.GetInt32(fldPaddleNumber),
                FirstName = reader.IsDBNull(fldFirstName) ? null : frmPath ?  Convert.ToString(reader.GetValue(fldFirstName)) : reader.GetString(fldFirstName),
                LastName = reader.IsDBNull(fldLastName) ? null : frmPath ?  Convert.ToString(reader.GetValue(fldLastName)) : reader.GetString(fldLastName),
                Express = (reader.IsDBNull(fldExpress)) ? false : frmPath ? Convert.ToBoolean(reader.GetValue(fldExpress)) : reader.GetBoolean(fldExpress)

            };
        }
      }
         }
