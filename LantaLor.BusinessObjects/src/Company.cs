/*
 * Maps a company record that carries address, tax, payment and event details into a Company
 * object, with DisplayName labels on the address and phone fields. Create expects sixteen named
 * columns and reads each with a typed getter, where DBNull gives null for text and 0 for Id and
 * the two decimals. CreateV1 reads only a Company name column and an ID column, leaving every
 * other property at its default.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;
using System.ComponentModel;

namespace LantaLor.BusinessObjects
{
	public class Company : BaseObject<int>
	{
		public virtual string Name { get; set; }
        /// <summary>
        /// DisplayName gives component-model consumers a label that differs from the property name,
        /// here "Address" for Address1.
        /// </summary>
        [DisplayName("Address")]
        public virtual string Address1 { get; set; }
        [DisplayName("Line 2")]
        public virtual string Address2 { get; set; }
        /// <summary>
        /// State is shown as "ST / PROV", so the field may hold either a state or a province code.
        /// </summary>
        [DisplayName("ST / PROV")]
        public virtual string State { get; set; }
        [DisplayName("Zip / Postal Code")]
        public virtual string Zip { get; set; }
        [DisplayName("City")]
        public virtual string City { get; set; }
        [DisplayName("Phone")]
        public virtual string Phone { get; set; }
        /// <summary>
        /// The tax, payment and event text fields carry no display label, so consumers show their
        /// property names.
        /// </summary>
        public virtual string TaxStatement { get; set; }
		public virtual string TaxId { get; set; }
		public virtual string CheckPayable { get; set; }
        public virtual string EventName { get; set; }
        /// <summary>
        /// EventDate is held as text and read with GetString, so the column must hold a string and
        /// no date parsing is done.
        /// </summary>
        public virtual string EventDate { get; set; }
        public virtual string SurchargeTitle { get; set; }
        /// <summary>
        /// Surcharge and DefaultPercentage are read with GetDecimal and become 0 when DBNull.
        /// </summary>
        public virtual decimal Surcharge { get; set; }
        public virtual decimal DefaultPercentage { get; set; }
        /// <summary>
        /// Every one of the sixteen ordinals is resolved first, so a missing column throws before
        /// any value is read.
        /// </summary>
        public static Company Create(IDataReader reader)
        {
			int idIndex = reader.GetOrdinal("Id");
			int nameIndex = reader.GetOrdinal("Name");
			int address1Index = reader.GetOrdinal("Address1");
			int address2Index = reader.GetOrdinal("Address2");
			int cityIndex = reader.GetOrdinal("City");
			int stateIndex = reader.GetOrdinal("State");
			int zipIndex = reader.GetOrdinal("Zip");
			int phoneIndex = reader.GetOrdinal("Phone");
			int taxStatementIndex = reader.GetOrdinal("TaxStatement");
			// The column is named TaxID while the property is TaxId; the lookup uses the column's
			// spelling.
			int taxIdIndex = reader.GetOrdinal("TaxID");
			int checkPayableIndex = reader.GetOrdinal("CheckPayable");
			int eventNameIndex = reader.GetOrdinal("EventName");
			int eventDateIndex = reader.GetOrdinal("EventDate");
            int surchargeTitleIndex = reader.GetOrdinal("SurchargeTitle");
            int surchargeIndex = reader.GetOrdinal("Surcharge");
            // Last ordinal lookup; the initializer below reads all sixteen values in one pass.
            int defaultPercentageIndex = reader.GetOrdinal("DefaultPercentage");
            return new Company
            {
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
                Address1 = reader.IsDBNull(address1Index) ? null : reader.GetString(address1Index),
                Address2 = reader.IsDBNull(address2Index) ? null : reader.GetString(address2Index),
                City = reader.IsDBNull(cityIndex) ? null : reader.GetString(cityIndex),
                State = reader.IsDBNull(stateIndex) ? null : reader.GetString(stateIndex),
                Zip = reader.IsDBNull(zipIndex) ? null : reader.GetString(zipIndex),
                Phone = reader.IsDBNull(phoneIndex) ? null : reader.GetString(phoneIndex),
                TaxStatement = reader.IsDBNull(taxStatementIndex) ? null : reader.GetString(taxStatementIndex),
                TaxId = reader.IsDBNull(taxIdIndex) ? null : reader.GetString(taxIdIndex),
                CheckPayable = reader.IsDBNull(checkPayableIndex) ? null : reader.GetString(checkPayableIndex),
                EventName = reader.IsDBNull(eventNameIndex) ? null : reader.GetString(eventNameIndex),
                EventDate = reader.IsDBNull(eventDateIndex) ? null : reader.GetString(eventDateIndex),
                SurchargeTitle = reader.IsDBNull(surchargeTitleIndex) ? null : reader.GetString(surchargeTitleIndex),
                Surcharge = reader.IsDBNull(surchargeIndex) ? 0 : reader.GetDecimal(surchargeIndex),
                DefaultPercentage = reader.IsDBNull(defaultPercentageIndex) ? 0 : reader.GetDecimal(defaultPercentageIndex),
            };
		}
        /// <summary>
        /// Reads only the Company and ID columns into Name and Id, so the address, tax, event and
        /// surcharge fields stay null or 0.
        /// </summary>
        public static Company CreateV1(IDataReader reader)
        {
            int nameIndex = reader.GetOrdinal("Company");
            int idIndex = reader.GetOrdinal("ID");
            return new Company
            {
                Name = reader.IsDBNull(nameIndex) ? null : reader.GetString(nameIndex),
                Id = reader.IsDBNull(idIndex) ? 0 : reader.GetInt32(idIndex),
            };
        }
    }
}
