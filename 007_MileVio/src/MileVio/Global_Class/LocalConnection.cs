using System;
using System.Data.OleDb;

namespace MileVio.Global_Class
{
    /// <summary>
    /// The Access database of the setup (acpPath) for the local reports, and the adapter that
    /// fills them.
    /// </summary>
    public class LocalConnection
    {
        public static OleDbDataAdapter LocalSqlDataAdapter;

        public static OleDbConnection LocalDbConnection
        {
            get
            {
                return new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + Convert.ToString(PayStationMainDbCls.dbobj.setobj[0].acpPath));
            }
        }
    }
}
