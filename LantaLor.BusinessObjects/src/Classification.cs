/*
 * Maps classification rows into Classification objects, either with Id and Name or with just a
 * name from a column called Classification.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class Classification : BaseObject<int>
	{
		public virtual string Name { get; set; }
        /// <summary>
        /// Neither factory sets HdnName, so it stays null unless a caller assigns it.
        /// </summary>
        public virtual string HdnName { get; set; }
        /// <summary>
        /// Both Id and Name columns are required; DBNull gives Id 0 and Name null.
        /// </summary>
        public static Classification Create(IDataReader reader)
        {
			int idIndex = reader.GetOrdinal("Id");
			int nameIndex = reader.GetOrdinal("Name");
			return new Classification
            {
				Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
				Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
			};
		}
        /// <summary>
        /// Reads only the Classification column into Name and leaves Id unset.
        /// </summary>
        public static Classification CreateV1(IDataReader reader)
        {
            int nameIndex = reader.GetOrdinal("Classification");
            return new Classification
            {
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
            };
        }
    }
}
