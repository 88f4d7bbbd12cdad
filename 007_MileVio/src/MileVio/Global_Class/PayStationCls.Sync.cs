using System;

namespace MileVio.Global_Class
{
    /// <summary>
    /// Sync of the swipes with the LantaLor auction database (setup's Access or SQL Server
    /// connection). These belong to their own issue; until it is done they say so when called.
    /// </summary>
    public partial class PayStationCls
    {
        public static void SyncProcess1()
        {
            throw new NotImplementedException("SyncProcess1: the LantaLor sync is not written yet.");
        }

        public static void SyncProcess2()
        {
            throw new NotImplementedException("SyncProcess2: the LantaLor sync is not written yet.");
        }

        public static void SyncProcess3()
        {
            throw new NotImplementedException("SyncProcess3: the LantaLor sync is not written yet.");
        }

        public static void DirectSyncProcess1()
        {
            throw new NotImplementedException("DirectSyncProcess1: the LantaLor sync is not written yet.");
        }

        public static void DirectSyncProcess2()
        {
            throw new NotImplementedException("DirectSyncProcess2: the LantaLor sync is not written yet.");
        }

        public static void SynReviewToBidStn(string amount, long bidderNumber, string cardHolderName, string email, string phone, string tableNumber, string bidderName, string cardNumber)
        {
            throw new NotImplementedException("SynReviewToBidStn: the LantaLor sync is not written yet.");
        }
    }
}
