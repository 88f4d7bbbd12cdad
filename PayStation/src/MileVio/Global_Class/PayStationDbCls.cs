using System;
using System.Collections.Generic;

namespace MileVio.Global_Class
{
    /// <summary>
    /// The whole store of one station: setup, swipes, registration and reader settings. It is
    /// written and read as one graph by PayStationCls.EncryptAndSerialize/DecryptAndDeserialize.
    /// A new instance has null lists; callers read a null setobj as "not set up yet".
    /// </summary>
    [Serializable]
    public class PayStationDbCls
    {
        public List<PayStationSetUpConfigCls> setobj { get; set; }
        public List<PayStationSwipeCls> swipeobj { get; set; }
        public List<PayStationRegistrationCls> regobj { get; set; }
        public List<PayStationDeviceCls> Deviceobj { get; set; }
    }

    /// <summary>
    /// The store the program works on, loaded at start and saved after every change.
    /// </summary>
    public class PayStationMainDbCls
    {
        public static PayStationDbCls dbobj { get; set; }
    }

    /// <summary>
    /// A store opened from a backup file by Restore, merged into PayStationMainDbCls.dbobj.
    /// </summary>
    public class PayStationRestoreMainDbCls
    {
        public static PayStationDbCls dbobj { get; set; }
    }
}
