/*
 * Maps one row into an Express object with an attendee name, bid number and express-checkout flag,
 * with labels for display.
 */
using System.Data;
using LantaLor.BusinessObjects.Abstracts;
using System.ComponentModel;

namespace LantaLor.BusinessObjects
{
	public class Express
	{
        /// <summary>
        /// Shown as "Express Checkout"; DBNull in the source column reads as false.
        /// </summary>
        [DisplayName("Express Checkout")]
        public virtual bool IfExpress { get; set; }
		public virtual string AttendeeName { get; set; }
        /// <summary>
        /// PaddleNumber is labelled "Bid #" for display.
        /// </summary>
        [DisplayName("Bid #")]
        public virtual int PaddleNumber { get; set; }

        /// <summary>
        /// All three columns are required. IfExpress is false for DBNull and otherwise needs a
        /// boolean column, and PaddleNumber becomes 0 when DBNull.
        /// </summary>
        public static Express Create(IDataReader reader)
		{
			int ifExpressIndex = reader.GetOrdinal("IfExpress");
			int attendeeNameIndex = reader.GetOrdinal("AttendeeName");
			int paddleNumberIndex = reader.GetOrdinal("PaddleNumber");
			return new Express
			{
				IfExpress = !reader.IsDBNull(ifExpressIndex) && reader.GetBoolean(ifExpressIndex),
				AttendeeName = reader.IsDBNull(attendeeNameIndex) ? null : reader.GetString(attendeeNameIndex),
				PaddleNumber = reader.IsDBNull(paddleNumberIndex) ? 0 : reader.GetInt32(paddleNumberIndex),
			};
		}
	}
}
