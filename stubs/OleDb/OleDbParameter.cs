// Stand-in for System.Data.OleDb.OleDbParameter (System.Data). Jet binds parameters by position; the name is not used.
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbParameter : DbParameter, ICloneable
    {
        public OleDbParameter()
        {
            Direction = ParameterDirection.Input;
            OleDbType = OleDbType.VarChar;
        }

        public OleDbType OleDbType { get; set; }
        /// <summary>
        /// Setting DbType here leaves OleDbType as it was, unlike OleDb, where setting either one
        /// changes the other.
        /// </summary>
        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override int Size { get; set; }
        public override object Value { get; set; }

        public override void ResetDbType()
        {
            DbType = DbType.String;
        }

        object ICloneable.Clone()
        {
            return MemberwiseClone();
        }
    }
}
