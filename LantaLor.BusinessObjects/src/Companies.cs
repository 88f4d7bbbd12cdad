/*
 * Maps a company row with name, postal address, phone, email and web address from an IDataReader
 * into a Companies object. All ten values are text apart from the integer Id, and each is read
 * with its typed getter, with no conversion.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class Companies : BaseObject<int>
	{
		public virtual string Name { get; set; }
		public virtual string Address1 { get; set; }
		public virtual string Address2 { get; set; }
		public virtual string City { get; set; }
		public virtual string State { get; set; }
		public virtual string Zip { get; set; }
		public virtual string Phone { get; set; }
		public virtual string Email { get; set; }
		public virtual string WebAddress { get; set; }
		/// <summary>
		/// Resolves all ten ordinals before reading, so a reader missing any of these columns makes
		/// GetOrdinal throw and no object is returned. DBNull gives Id 0 and null for each string.
		/// </summary>
		public static Companies Create(IDataReader reader)
        {
			int idIndex = reader.GetOrdinal("Id");
			int nameIndex = reader.GetOrdinal("Name");
			int address1Index = reader.GetOrdinal("Address1");
			int address2Index = reader.GetOrdinal("Address2");
			int cityIndex = reader.GetOrdinal("City");
			int stateIndex = reader.GetOrdinal("State");
			int zipIndex = reader.GetOrdinal("Zip");
			int phoneIndex = reader.GetOrdinal("Phone");
			int emailIndex = reader.GetOrdinal("Email");
			// Column names here match the property names, with Id as the only non-string value.
			int webAddressIndex = reader.GetOrdinal("WebAddress");
			return new Companies
            {
				Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
				Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
				Address1 = reader.IsDBNull(address1Index) ? null : reader.GetString(address1Index),
				Address2 = reader.IsDBNull(address2Index) ? null : reader.GetString(address2Index),
				City = reader.IsDBNull(cityIndex) ? null : reader.GetString(cityIndex),
				State = reader.IsDBNull(stateIndex) ? null : reader.GetString(stateIndex),
				Zip = reader.IsDBNull(zipIndex) ? null : reader.GetString(zipIndex),
				Phone = reader.IsDBNull(phoneIndex) ? null : reader.GetString(phoneIndex),
				Email = reader.IsDBNull(emailIndex) ? null : reader.GetString(emailIndex),
				WebAddress = reader.IsDBNull(webAddressIndex) ? null : reader.GetString(webAddressIndex),
			};
		}
	}
}
