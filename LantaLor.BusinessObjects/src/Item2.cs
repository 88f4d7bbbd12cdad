/*
 * Maps an Id and Name row into an Item2 object, where DBNull gives Id 0 and Name null.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class Item2 : BaseObject<int>
	{
		public virtual string Name { get; set; }
		/// <summary>
		/// Both Id and Name columns must exist, or GetOrdinal throws.
		/// </summary>
		public static Item2 Create(IDataReader reader)
		{
			int idIndex = reader.GetOrdinal("Id");
			int nameIndex = reader.GetOrdinal("Name");
			return new Item2
			{
				Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
				Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
			};
		}
	}
}
