/*
 * Holds the captions of one module's four custom columns and builds them from a data row. Create
 * first looks up the position of every column by name and then reads each value. A database null
 * becomes 0 for the key and null for the texts.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Captions of the four custom columns of one module; Id is the module id.
    /// </summary>
    public class CustomField : BaseObject<int>
    {
        public virtual string ModuleName { get; set; }
        public virtual string CustomField1 { get; set; }
        public virtual string CustomField2 { get; set; }
        public virtual string CustomField3 { get; set; }
        public virtual string CustomField4 { get; set; }
        /// <summary>
        /// Every column must be present. A null Id becomes 0 and a null caption becomes null.
        /// </summary>
        public static CustomField Create(IDataReader reader)
        {
            // GetOrdinal fails on a missing column, so a row lacking any of these six names is
            // rejected before any value is read. The columns may come in any order in the query,
            // because each position is found by name.
            int idIndex = reader.GetOrdinal("Id");
            int moduleNameIndex = reader.GetOrdinal("ModuleName");
            int customField1Index = reader.GetOrdinal("CustomField1");
            int customField2Index = reader.GetOrdinal("CustomField2");
            int customField3Index = reader.GetOrdinal("CustomField3");
            int customField4Index = reader.GetOrdinal("CustomField4");
            return new CustomField
            {
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
                ModuleName = reader.IsDBNull(moduleNameIndex) ? null : reader.GetString(moduleNameIndex),
                CustomField1 = reader.IsDBNull(customField1Index) ? null : reader.GetString(customField1Index),
                CustomField2 = reader.IsDBNull(customField2Index) ? null : reader.GetString(customField2Index),
                CustomField3 = reader.IsDBNull(customField3Index) ? null : reader.GetString(customField3Index),
                CustomField4 = reader.IsDBNull(customField4Index) ? null : reader.GetString(customField4Index),
            };
        }
    }
}
