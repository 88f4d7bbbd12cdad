/*
 * Maps category rows into Category objects, either with Id and Name from the table or with just a
 * name from a column called Category.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;
using System.ComponentModel;

namespace LantaLor.BusinessObjects
{
	public class Category : BaseObject<int>
	{
		public virtual string Name { get; set; }
        /// <summary>
        /// Neither factory sets HdnName, so it stays null unless a caller assigns it.
        /// </summary>
        public virtual string HdnName { get; set; }
        /// <summary>
        /// Both Id and Name columns are required; DBNull gives Id 0 and Name null.
        /// </summary>
        public static Category Create(IDataReader reader)
        {
			int idIndex = reader.GetOrdinal("Id");
			int nameIndex = reader.GetOrdinal("Name");
			return new Category
            {
				Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
				Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
			};
		}
        /// <summary>
        /// Reads only the Category column into Name and leaves Id unset.
        /// </summary>
        public static Category CreateV1(IDataReader reader)
        {
            int nameIndex = reader.GetOrdinal("Category");
            return new Category
            {
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
            };
        }
    }
}
