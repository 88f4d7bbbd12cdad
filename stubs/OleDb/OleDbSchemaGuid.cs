// Stand-in for System.Data.OleDb.OleDbSchemaGuid (System.Data): the schema rowset that the code asks for.
namespace System.Data.OleDb
{
    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Tables = new Guid("c8b52229-5cf3-11ce-ade5-00aa0044773d");
    }
}
