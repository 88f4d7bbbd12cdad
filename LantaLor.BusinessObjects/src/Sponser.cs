/*
 * Holds a sponsor name and builds it from a data reader. Two factories handle two column layouts:
 * an Id plus Name row, or a single Sponsor column.
 */
using System;
using System.Text;
using System.ComponentModel.DataAnnotations;
using LantaLor.BusinessObjects.Validators;
using LantaLor.BusinessObjects.Helpers;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    public class Sponser : BaseObject<Int32>
    {
          public virtual String Name { get; set; }
          /// <summary>
          /// Neither factory sets HdnName, so it stays null until a caller assigns it.
          /// </summary>
          public virtual String HdnName { get; set; }
        public static Sponser Create(System.Data.IDataReader reader)
        {
            int fldId = reader.GetOrdinal("Id");
             int fldName = reader.GetOrdinal("Name");
            return new Sponser
            {
                  Id = reader.IsDBNull(fldId) ? 0 : reader.GetInt32(fldId),
                Name = reader.IsDBNull(fldName) ? null : reader.GetString(fldName)

            };
        }
        /// <summary>
        /// Reads only the Sponsor column, so Id keeps its default value. This factory fits results
        /// that list sponsor names without keys.
        /// </summary>
        public static Sponser CreateV1(System.Data.IDataReader reader)
        {
            int fldName = reader.GetOrdinal("Sponsor");
            return new Sponser
            {
                Name = reader.IsDBNull(fldName) ? null : reader.GetString(fldName)

            };
        }
    }
         
}
