/*
 * Builds an in-memory DataSet with one table, tblSwipeInfo, whose fourteen columns are all created
 * in the constructor, so report code can read rows by column name without loading a schema. Every
 * column holds strings except BidderNumber and Amount, so values put in those two columns must
 * convert to long and double.
 */
using System;
using System.Data;

namespace MileVio
{
    /// <summary>
    /// Typed DataSet of the local reports: tblSwipeInfo is its first table, with the columns and
    /// types the report code reads from it.
    /// </summary>
    [Serializable]
    public class dsauction : DataSet
    {
        public dsauction()
        {
            DataSetName = "dsauction";
            // The table is added to Tables only after all its columns exist, and as the only table
            // it is reached at index zero.
            DataTable tblSwipeInfo = new DataTable("tblSwipeInfo");
            tblSwipeInfo.Columns.Add("SwipeId", typeof(string));
            tblSwipeInfo.Columns.Add("CardHolderName", typeof(string));
            tblSwipeInfo.Columns.Add("CardType", typeof(string));
            // Setting a row value here that cannot convert to long, such as non-numeric text,
            // throws, while DBNull is accepted because columns allow nulls by default.
            tblSwipeInfo.Columns.Add("BidderNumber", typeof(long));
            tblSwipeInfo.Columns.Add("Amount", typeof(double));
            tblSwipeInfo.Columns.Add("Notes", typeof(string));
            tblSwipeInfo.Columns.Add("SwipeDate", typeof(string));
            tblSwipeInfo.Columns.Add("Phone", typeof(string));
            tblSwipeInfo.Columns.Add("Email", typeof(string));
            tblSwipeInfo.Columns.Add("ExpressPay", typeof(string));
            tblSwipeInfo.Columns.Add("Authorized", typeof(string));
            tblSwipeInfo.Columns.Add("CardNumber", typeof(string));
            tblSwipeInfo.Columns.Add("TableNumber", typeof(string));
            tblSwipeInfo.Columns.Add("BidderName", typeof(string));
            Tables.Add(tblSwipeInfo);
        }
    }
}
