// Stand-in for System.Data.OleDb.OleDbException (System.Data): every error of the Jet stand-in, with Jet's message.
using System.Data.Common;

namespace System.Data.OleDb
{
    [Serializable]
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner = null) : base(message, inner)
        {
        }
    }
}
