/*
 * Holds what an invoice export to Word needs: a DataSet with parent and child table names, a
 * report name, and an OLE DB connection built from the given connection string. Constructing an
 * instance also creates the Word application object that InsertLines types into. Helpers turn
 * database values into a string or a double, giving "" or 0 for DBNull.
 */
#region

using System;
using System.Data;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using LantaLor.BusinessObjects;
using Microsoft.Office.Interop.Word;

#endregion

namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// Export invoice to Ms Word File.
    /// </summary>
    public partial class ExportInvoiceToWord : IDisposable
    {
        #region global data set

        /// <summary>
        /// Static, so every constructor call overwrites it and all instances see the value passed
        /// last.
        /// </summary>
        public static string ConnectionString;

        private readonly DataSet m_AuctionCheckoutDataSet1;
        private readonly string m_ChildTable;
        private readonly string m_ParentTable;
        private DataRelation custOrderRel;
        private string m_RepName;

        #endregion

        #region Non Catalogue ToWord Result

        /// <summary>
        /// Field initializers run before the constructor body, so Word starts as soon as an
        /// instance is created.
        /// </summary>
        private readonly Microsoft.Office.Interop.Word.Application wrdApp =
                new Application();

        private readonly OleDbConnection con;

        public ExportInvoiceToWord(DataSet ds, string ParentTable, string ChildTable, string RepName, string connectionString)
        {
            ConnectionString = connectionString;
            // Only created here, not opened.
            con = new OleDbConnection(ConnectionString);
            
            Disposed = false;
            m_AuctionCheckoutDataSet1 = ds;
            m_ParentTable = ParentTable;
            m_ChildTable = ChildTable;
            m_RepName = RepName;
        }

        private bool Disposed { get; set; }

        /// <summary>
        /// Adds LineNum empty paragraphs at Word's current selection; zero or a negative count adds
        /// none.
        /// </summary>
        private void InsertLines(int LineNum)
        {
            int i = 0;
            for (i = 1; i <= LineNum; i++)
            {
                //insert one paragraph per requested line
                wrdApp.Selection.TypeParagraph();
            }
        }

        #endregion

        #region Get Info

        /// <summary>
        /// DBNull gives ""; any other value goes through Convert.ToString, which also turns a plain
        /// null into "".
        /// </summary>
        public string GetSValue(object str)
        {
            if (str != DBNull.Value)
            {
                return Convert.ToString(str);
            }
            return "";
        }

        #endregion

        /// <summary>
        /// DBNull and text that does not parse both give 0, so "12.5" returns 12.5 but "abc"
        /// returns 0; parsing uses the current culture.
        /// </summary>
        public double GetDValue(object str)
        {
            double i = 0.0;
            if (str != DBNull.Value)
            {
                if (Double.TryParse(Convert.ToString(str), out i))
                {
                    return i;
                }
                return 0;
            }
            return 0;
        }
    }
}
