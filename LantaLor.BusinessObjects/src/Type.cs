/*
 * Holds an Id and Name lookup entry read from a data reader row. Nulls become 0 or null, and both
 * columns must exist.
 */
using System;
using System.Text;
using System.ComponentModel.DataAnnotations;
using LantaLor.BusinessObjects.Validators;
using LantaLor.BusinessObjects.Helpers;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// This class shares its name with System.Type, so code in this namespace that means the
    /// framework type has to qualify it.
    /// </summary>
    public class Type : BaseObject<Int32>
    {
          public virtual String Name { get; set; }
        public static Type Create(System.Data.IDataReader reader)
        {
            int fldId = reader.GetOrdinal("Id");
             int fldName = reader.GetOrdinal("Name");
            return new Type
            {
                  Id = reader.IsDBNull(fldId) ? 0 : reader.GetInt32(fldId),
                Name = reader.IsDBNull(fldName) ? null : reader.GetString(fldName)

            };
        }
    }
         }
