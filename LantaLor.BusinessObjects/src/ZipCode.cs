using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// Zip / postal code lookup value.
    /// </summary>
    public class ZipCode : BaseObject<int>
    {
        public virtual string Name { get; set; }
        /// <summary>
        /// Maps a row with "Id" and "Name" columns. A null Id becomes 0 and a null Name becomes
        /// null.
        /// </summary>
        public static ZipCode Create(IDataReader reader)
        {
            int idIndex = reader.GetOrdinal("Id");
            int nameIndex = reader.GetOrdinal("Name");
            return new ZipCode
            {
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
            };
        }
        /// <summary>
        /// Reads the lookup-table shape where the name column is called "Zip" and the key is "ID".
        /// </summary>
        public static ZipCode CreateV1(IDataReader reader)
        {
            int nameIndex = reader.GetOrdinal("Zip");
            int idIndex = reader.GetOrdinal("ID");
            return new ZipCode
            {
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
            };
        }
    }
}
