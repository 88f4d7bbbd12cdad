using System;

namespace MileVio.Global_Class
{
    /// <summary>
    /// One card swipe (transaction). Public properties, as the review grids bind to them by
    /// DataPropertyName and the stored names are the property names.
    /// </summary>
    [Serializable]
    public class PayStationSwipeCls
    {
        public string SwipeId { get; set; }
        public DateTime swipedate { get; set; }
        public long BidderNumber { get; set; }
        public string BidderName { get; set; }
        public string CardHolderName { get; set; }
        public string CardNumber { get; set; }
        public string CardType { get; set; }

        // "MM/YY"
        public string CardExpiry { get; set; }
        public DateTime CardExpiryFulldate { get; set; }
        public string cvd { get; set; }

        // Amount stays text: it also holds the markers "ExpressPay" and "PRESWIPE".
        public string Amount { get; set; }
        public string Authorized { get; set; }
        public string ExpressPay { get; set; }

        public string Email { get; set; }
        public string Phone { get; set; }
        public string Notes { get; set; }
        public string TableNumber { get; set; }
    }
}
