/*
 * Maps city rows into City objects from either an Id/Name pair of columns or a City/ID pair,
 * reading the same two values either way.
 */
using System.Data;

namespace LantaLor.BusinessObjects
{
	public class City
	{
		/// <summary>
		/// City declares its own Id because it does not derive from BaseObject like the other
		/// entities here.
		/// </summary>
		public virtual int Id { get; set; }
		public virtual string Name { get; set; }
        public static City Create(IDataReader reader)
        {
			int idIndex = reader.GetOrdinal("Id");
			int nameIndex = reader.GetOrdinal("Name");
			return new City
            {
				Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
				Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
			};
		}
        /// <summary>
        /// Needs both the City and ID columns; DBNull gives Name null and Id 0.
        /// </summary>
        public static City CreateV1(IDataReader reader)
        {
            int nameIndex = reader.GetOrdinal("City");
            int idIndex = reader.GetOrdinal("ID");
            return new City
            {
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
            };
        }
    }
}
