using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
    /// <summary>
    /// State / province lookup value.
    /// </summary>
    public class State : BaseObject<int>
    {
        public virtual string Name { get; set; }
        /// <summary>
        /// Maps a row with "Id" and "Name" columns. A null Id becomes 0 and a null Name becomes
        /// null.
        /// </summary>
        public static State Create(IDataReader reader)
        {
            int idIndex = reader.GetOrdinal("Id");
            int nameIndex = reader.GetOrdinal("Name");
            return new State
            {
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
            };
        }
        /// <summary>
        /// Reads the lookup-table shape where the name column is called "State" and the key is "ID".
        /// </summary>
        public static State CreateV1(IDataReader reader)
        {
            int nameIndex = reader.GetOrdinal("State");
            int idIndex = reader.GetOrdinal("ID");
            return new State
            {
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
            };
        }
    }
}
