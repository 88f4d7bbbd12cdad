// Stand-in for System.Data.OleDb.OleDbType (System.Data), the members the code uses.
namespace System.Data.OleDb
{
    public enum OleDbType
    {
        BigInt = 20,
        Boolean = 11,
        Currency = 6,
        Decimal = 14,
        Integer = 3,
        VarChar = 200
    }
}
