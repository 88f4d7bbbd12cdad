/*
 * Holds application settings as plain settable properties with no logic or defaults, so every
 * string starts null and both license flags start false until set.
 */
using System;

namespace LantaLor.BusinessObjects
{
    public class AppSettings
    {
        public string Csv { get; set; }
        public string Mdb { get; set; }
        public string OnlineMdb { get; set; }
        public string OfflineMdb { get; set; }
        public string Xls { get; set; }
        public string Xlsx { get; set; }
        /// <summary>
        /// Mode and the sort and reorder values are free strings; nothing here checks them against
        /// any allowed set.
        /// </summary>
        public string Mode { get; set; }
        public Boolean LicenseIsRegistered { get; set; }
        public Boolean LicenseIsActive { get; set; }
        public string OnlineMdbDataSource { get; set; }
        public string OfflineMdbDataSource { get; set; }
        public string ItemSortColumn { get; set; }
        public string ItemSortOrder { get; set; }
        public string AttendeeSortColumn { get; set; }
        public string AttendeeSortOrder { get; set; }
        public string AttendeeReorder { get; set; }
        public string ItemReorder { get; set; }
        public string BidReorder { get; set; }
        public string BidSortOrder { get; set; }
    }
}
