/*
 * Maps a change-log row, holding a table name, the id of the changed row and a change flag, into
 * an OfflineChange. Two factories read the same three columns and differ only in how ChangedId is
 * read: as a number into ChangedId, or as text into ChangedIdV1.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;

namespace LantaLor.BusinessObjects
{
	public class OfflineChange : BaseObject<int>
	{
		public virtual string TableName { get; set; }
		public virtual string ChangedIdV1 { get; set; }
		/// <summary>
		/// Only Create fills this property, and CreateV1 fills ChangedIdV1 instead, so a given
		/// object carries the id in one form or the other.
		/// </summary>
		public virtual long ChangedId { get; set; }
		public virtual int ChangeFlag { get; set; }
		/// <summary>
		/// Use this factory when ChangedId is stored as a number (Long). It fills ChangedId and
		/// leaves ChangedIdV1 null.
		/// </summary>
		public static OfflineChange Create(IDataReader reader)
		{
			int tableNameIndex = reader.GetOrdinal("TableName");
			int changedIdLongIndex = reader.GetOrdinal("ChangedId");
			int changeFlagIndex = reader.GetOrdinal("ChangeFlag");
			return new OfflineChange
			{
				TableName = reader.IsDBNull(tableNameIndex) ? null : reader.GetString(tableNameIndex),
				ChangedId = reader.IsDBNull(changedIdLongIndex) ? 0 : reader.GetInt32(changedIdLongIndex),
				ChangeFlag = reader.IsDBNull(changeFlagIndex) ? 0 : reader.GetInt32(changeFlagIndex),
			};
		}
        /// <summary>
        /// Reads ChangedId as a string into ChangedIdV1, so ChangedId stays 0. DBNull gives null
        /// text and ChangeFlag 0, and all three columns must exist.
        /// </summary>
        public static OfflineChange CreateV1(IDataReader reader)
        {
            int tableNameIndex = reader.GetOrdinal("TableName");
            int changedIdIndex = reader.GetOrdinal("ChangedId");
            int changeFlagIndex = reader.GetOrdinal("ChangeFlag");
            return new OfflineChange
            {
                TableName = reader.IsDBNull(tableNameIndex) ? null : reader.GetString(tableNameIndex),
                ChangedIdV1 = reader.IsDBNull(changedIdIndex) ? null : reader.GetString(changedIdIndex),
                ChangeFlag = reader.IsDBNull(changeFlagIndex) ? 0 : reader.GetInt32(changeFlagIndex),
            };
        }
    }
}
