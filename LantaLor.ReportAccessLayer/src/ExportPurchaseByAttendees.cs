/*
 * Builds an Excel sheet that groups each customer's purchases, with a total per customer and a
 * grand total, then saves it under the report name. CreateReport opens a workbook through Pexcel
 * and relates the parent and child tables on CustomerId. It writes a header row, then for each
 * parent row a name and bidder number line, one line per related child row, and a Total line.
 * recordNO carries the next sheet row through the whole loop.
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
    /// Export Purchase By Attendee to Excel Sheet
    /// </summary>
    public class ExportPurchaseByAttendees
    {
        #region global data set

        private readonly DataSet _ds;
        private readonly string _mChildTable;
        private readonly string _mParentTable;
        private readonly string _mRepName;

        #endregion

        #region Non Catalogue To Excel Result

        private Pexcel _oExcel;

        public ExportPurchaseByAttendees(DataSet dsSoruce, string parentTable, string childTable, string repName)
        {
            _ds = dsSoruce;
            _mParentTable = parentTable;
            _mChildTable = childTable;
            _mRepName = repName;
        }

        #endregion

        #region Create Non Catalogue To Excel Sheet

        /// <summary>
        /// Non Catalogue To Excel Sheet export result by passing in title ,paddle number,
        /// bidder name and prices paid .
        /// </summary>
        public void CreateReport()
        {
            // The wait cursor stays until it is reset just before saving.
            Cursor.Current = Cursors.WaitCursor;
            _oExcel = new Pexcel();
            _oExcel.AddWorkBook();
            _oExcel.GetExcelSheet();
            _oExcel.FindSheet(1);

            double dGTotal = 0;

            // Drops every relation already on the caller's DataSet so only the CustomerId relation
            // below remains.
            _ds.Relations.Clear();
            DataColumn parentColumn = _ds.Tables[_mParentTable].Columns["CustomerId"];
            DataColumn childColumn = _ds.Tables[_mChildTable].Columns["CustomerId"];
            // With default constraints, this needs unique CustomerId values in the parent table
            // and every non-null child CustomerId present there, or Add throws.
            DataRelation relation = _ds.Relations.Add(parentColumn, childColumn);

            // Row trace: header on row 1; the first customer goes on row 2 and its items from row
            // 3; with two items the Total lands on row 5, and the next customer starts on row 6.
            int recordNO = 1;
            _oExcel.FillSheetCell(recordNO, 2, "Catalogue Number", 15, true);
            _oExcel.FillSheetCell(recordNO, 3, "Title", 15, true);
            _oExcel.FillSheetCell(recordNO, 12, "Price", 15, true);
            _oExcel.ChangeSheetName("Purchases by Attendee");

            foreach (DataRow customerRow in _ds.Tables[_mParentTable].Rows)
            {
                double subTotal = 0;
                _oExcel.FillSheetCell(recordNO + 1, 2, Convert.ToString(customerRow["Fullnames"]), 15, true);
                _oExcel.FillSheetCell(recordNO + 1, 4, "Bidder Number", 12, false);
                _oExcel.FillSheetCell(recordNO + 1, 5, Convert.ToString(customerRow["PaddleNumber"]), 12, false);
                recordNO = recordNO + 2;
                foreach (DataRow orderRow in customerRow.GetChildRows(relation))
                {
                    _oExcel.FillSheetCell(recordNO, 2, GetSValue(Convert.ToString(orderRow["CatalogueNumber"])), 12, false);
                    _oExcel.FillSheetCell(recordNO, 3, GetSValue(Convert.ToString(orderRow["Title"])), 12, false);
                    _oExcel.FillSheetCell(recordNO, 12, "$" + GetSValue(Convert.ToString(orderRow["Price"])), 12, false);
                    double dChargeTo;
                    // A price that fails to parse leaves dChargeTo at 0, so it still shows with
                    // "$" but adds nothing to the totals.
                    double.TryParse(GetSValue(Convert.ToString(orderRow["Price"])), out dChargeTo);
                    subTotal = subTotal + dChargeTo;
                    _oExcel.HorizontalAlignRight(recordNO, 12);
                    recordNO++;
                }
                _oExcel.FillSheetCell(recordNO, 11, "Total:", 15, true);
                _oExcel.HorizontalAlignRight(recordNO, 11);
                // Invariant formatting, so prices of 12.5 and 7.5 print "$20".
                _oExcel.FillSheetCell(recordNO, 12, "$" + subTotal.ToString(CultureInfo.InvariantCulture), 12, false);
                _oExcel.HorizontalAlignRight(recordNO, 12);
                dGTotal += subTotal;
            }
            // Placed one row below the last Total; with no parent rows it lands on row 2 as "$0".
            _oExcel.FillSheetCell(recordNO + 1, 11, "Grand Total:", 15, true);
            _oExcel.HorizontalAlignRight(recordNO + 1, 11);
            _oExcel.FillSheetCell(recordNO + 1, 12, "$" + dGTotal.ToString(CultureInfo.InvariantCulture), 12, false);
            _oExcel.HorizontalAlignRight(recordNO + 1, 12);
            Cursor.Current = Cursors.Default;
            _oExcel.save_report(_mRepName);
        }

        #endregion

        #region Get Value from parameter and return result

        /// <summary>
        /// Gives "" for null or empty input. Convert.ToString already turns DBNull into "" before
        /// this is called.
        /// </summary>
        public string GetSValue(string str)
        {
            return !String.IsNullOrEmpty(str) ? str : "";
        }

        #endregion
    }
}
