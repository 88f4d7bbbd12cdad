/*
 * Builds an Excel receipt sheet that groups bids by item name, with a subtotal per item and an
 * overall total, then saves it under the report name. CreateReport relates the parent and child
 * tables on ItemName. It writes a header row, then for each parent row a "Receipt:" line, one line
 * per related bid with paddle number, name and amount, and a Sub Total line. recordNO tracks the
 * next sheet row through the loops.
 */
#region

using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

#endregion

namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// Export To Other Bids in Excel Sheet
    /// </summary>
    internal class ExportToOtherBids
    {
        #region global data set

        private readonly DataSet _ds;
        private readonly string _mChildTable;
        private readonly string _mParentTable;
        private readonly string _mRepName;

        #endregion

        #region Non OtherBids To Excel Result

        private Pexcel _oExcel;

        /// <summary>
        /// Set to each child row as it is written; after the loop it still holds the last one.
        /// </summary>
        private DataRow _orderRow;

        public ExportToOtherBids(DataSet dsSoruce, string parentTable, string childTable, string repName)
        {
            _ds = dsSoruce;
            _mParentTable = parentTable;
            _mChildTable = childTable;
            _mRepName = repName;
        }

        #endregion

        #region Create Non Catalogue To Excel Sheet

        public void CreateReport()
        {
            Cursor.Current = Cursors.WaitCursor;
            _oExcel = new Pexcel();
            _oExcel.AddWorkBook();
            _oExcel.GetExcelSheet();
            _oExcel.FindSheet(1);

            double dGTotal;

            // Removes every relation already on the caller's DataSet before the ItemName relation
            // is added.
            _ds.Relations.Clear();
            DataColumn parentColumn = _ds.Tables[_mParentTable].Columns["ItemName"];
            DataColumn childColumn = _ds.Tables[_mChildTable].Columns["ItemName"];

            // With default constraints, parent ItemName values must be unique and each non-null
            // child ItemName must exist in the parent table, or Add throws.
            DataRelation relation = _ds.Relations.Add(parentColumn,childColumn);
            

            int recordNO = 1;
            _oExcel.FillSheetCell(recordNO, 2, "Bidder Number", 15, true);
            _oExcel.FillSheetCell(recordNO, 3, "Bidder Name", 15, true);
            _oExcel.FillSheetCell(recordNO, 12, "Price", 15, true);
            _oExcel.ChangeSheetName("Reciept Report");
            dGTotal = 0;
            
            
            foreach (DataRow customerRow in _ds.Tables[_mParentTable].Rows)
            {
                double subTotal = 0;
                // Each group starts one row below the previous Sub Total; its bids begin two rows
                // below that.
                _oExcel.FillSheetCell(recordNO + 1, 2, "Receipt:", 15, false);
                _oExcel.FillSheetCell(recordNO + 1, 3, Convert.ToString(customerRow["ItemName"]), 15, true);
                recordNO = recordNO + 2;
                foreach (DataRow orderRow in customerRow.GetChildRows(relation))
                {
                    _orderRow = orderRow;
                    // The indexer looks up this exact column name, dot included.
                    _oExcel.FillSheetCell(recordNO, 2, GetSValue(Convert.ToString(_orderRow["NonCatalog.PaddleNumber"])), 12, false);
                    _oExcel.FillSheetCell(recordNO, 3, GetSValue(Convert.ToString(_orderRow["FullName"])), 12, false);
                    _oExcel.FillSheetCell(recordNO, 12, "$" + GetSValue(Convert.ToString(_orderRow["Amount"])), 12, false);
                    double dChargeTo;
                    // An Amount that fails to parse counts as 0 but is still printed with "$".
                    double.TryParse(GetSValue(Convert.ToString(_orderRow["Amount"])), out dChargeTo);
                    subTotal = subTotal + dChargeTo;
                    _oExcel.HorizontalAlignRight(recordNO, 12);
                    recordNO++;
                }
                _oExcel.FillSheetCell(recordNO, 11, "Sub Total:", 15, true);
                _oExcel.HorizontalAlignRight(recordNO, 11);
                _oExcel.FillSheetCell(recordNO, 12, "$" + subTotal.ToString(CultureInfo.InvariantCulture), 12, false);
                _oExcel.HorizontalAlignRight(recordNO, 12);
                // The grand total is the sum of the group subtotals, so bids in child rows without
                // a matching parent row are never counted.
                dGTotal += subTotal;
            }

            // Written one row below the last Sub Total, or on row 2 with "$0" when the parent
            // table is empty.
            _oExcel.FillSheetCell(recordNO + 1, 11, "Total:", 15, true);
            _oExcel.HorizontalAlignRight(recordNO + 1, 11);
            _oExcel.FillSheetCell(recordNO + 1, 12, "$" + dGTotal.ToString(CultureInfo.InvariantCulture), 12, false);
            _oExcel.HorizontalAlignRight(recordNO + 1, 12);
            _oExcel.save_report(_mRepName);
        }

        #endregion

        #region Get Value from parameter and return result

        public string GetSValue(string str)
        {
            return !String.IsNullOrEmpty(str) ? str : "";
        }

        #endregion
    }
}
