using System;

namespace MileVio.Global_Class
{
    /// <summary>
    /// Registration of the station: the company name and phone printed on receipts.
    /// </summary>
    [Serializable]
    public class PayStationRegistrationCls
    {
        public int registrationId { get; set; }
        public string companyName { get; set; }
        public string phoneNumber { get; set; }
    }
}
