/*
 * Maps one company row from an IDataReader into an AttendeeCompanies object holding a name and a
 * postal address.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class AttendeeCompanies : BaseObject<int>
	{
		public virtual string Name { get; set; }
		public virtual string Address1 { get; set; }
		public virtual string Address2 { get; set; }
		public virtual string City { get; set; }
		public virtual string State { get; set; }
		public virtual string Zip { get; set; }
		/// <summary>
		/// Resolves all seven ordinals up front, and GetOrdinal throws if any column is missing.
		/// Each row then becomes one object where DBNull gives Id 0 and null strings, and a
		/// non-null value must already be of the type its getter reads.
		/// </summary>
		public static AttendeeCompanies Create(IDataReader reader)
		{
			int idIndex = reader.GetOrdinal("Id");
			int nameIndex = reader.GetOrdinal("Name");
			int address1Index = reader.GetOrdinal("Address1");
			int address2Index = reader.GetOrdinal("Address2");
			int cityIndex = reader.GetOrdinal("City");
			int stateIndex = reader.GetOrdinal("State");
			int zipIndex = reader.GetOrdinal("Zip");
			return new AttendeeCompanies
			{
				Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
				Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
				Address1 = reader.IsDBNull(address1Index) ? null : reader.GetString(address1Index),
				Address2 = reader.IsDBNull(address2Index) ? null : reader.GetString(address2Index),
				City = reader.IsDBNull(cityIndex) ? null : reader.GetString(cityIndex),
				State = reader.IsDBNull(stateIndex) ? null : reader.GetString(stateIndex),
				Zip = reader.IsDBNull(zipIndex) ? null : reader.GetString(zipIndex),
			};
		}
	}
}
