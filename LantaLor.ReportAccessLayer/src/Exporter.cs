using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

namespace LantaLor.ReportAccessLayer
{
    /// <summary>
    /// Turns a DataTable into CSV text: a caption row, then one line per data row.
    /// </summary>
    public class Exporter
    {
        /// <summary>
        /// Columns to export, keyed by column name, with the caption written for each. Null or
        /// empty exports every column under its own name.
        /// </summary>
        public Dictionary<string, string> LstCol { get; set; }

        /// <summary>
        /// Same column choice as ExportToExcel: the map's keys in its order, or all columns. A
        /// value holding a comma, a quote or a line break is put in quotes, its quotes doubled.
        /// </summary>
        public string CsvFromDatatable(DataTable table)
        {
            var columns = new List<string>();
            var captions = new List<string>();

            if (LstCol != null && LstCol.Count > 0)
            {
                foreach (var col in LstCol)
                {
                    columns.Add(col.Key);
                    captions.Add(col.Value);
                }
            }
            else
            {
                foreach (DataColumn col in table.Columns)
                {
                    columns.Add(col.ColumnName);
                    captions.Add(col.ColumnName);
                }
            }

            var csv = new StringBuilder();
            csv.AppendLine(CsvLine(captions));

            foreach (DataRow row in table.Rows)
            {
                var values = new List<string>();
                foreach (var column in columns)
                {
                    values.Add(Convert.ToString(row[column]));
                }
                csv.AppendLine(CsvLine(values));
            }

            return csv.ToString();
        }

        private static string CsvLine(List<string> values)
        {
            var fields = new List<string>();
            foreach (var value in values)
            {
                if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) >= 0)
                {
                    fields.Add("\"" + value.Replace("\"", "\"\"") + "\"");
                }
                else
                {
                    fields.Add(value);
                }
            }
            return string.Join(",", fields);
        }
    }
}
