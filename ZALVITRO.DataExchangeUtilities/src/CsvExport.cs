using System;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using ZALVITRO.TSCollections.Generic;

namespace ZALVITRO.DataExchangeUtilities
{
    public class CsvExport
    {
        public string CsvPath { get; private set; }
        public char FieldSeparator { get; private set; }

        public CsvExport(string csvPath, char fieldSeparator = ';')
        {
            CsvPath = csvPath;
            FieldSeparator = fieldSeparator;
        }

        public void WriteRows(string[] columnHeaders, CsvRow[] rows, bool append = false)
        {
            using (StreamWriter sw = new StreamWriter(CsvPath, append, Encoding.UTF8))
            {
                // The header is written only when the file is replaced, so appending never repeats
                // a header. Null headers write no header line.
                if (!append && columnHeaders != null)
                {
                    StringBuilder header = new StringBuilder();
                    foreach (var column in columnHeaders)
                    {
                        header.Append(column).Append(FieldSeparator);
                    }
                    // Each cell gets a trailing separator, and the last one is cut off. For
                    // example, cells a and b with ';' give "a;b;" and then "a;b"; an empty last cell
                    // keeps its separator (cells a and "" give "a;").
                    sw.WriteLine(header.ToString(0, Math.Max(0, header.Length - 1)));
                }

                SimpleList<string> csvRows = new SimpleList<string>();
                // Each row is formatted on its own thread. Rows are collected in a shared list and
                // written once all rows are done.
                Parallel.ForEach(rows, row =>
                {
                    StringBuilder rowString = new StringBuilder();
                    foreach (var cell in row.Cells)
                    {
                        rowString.Append(cell).Append(FieldSeparator);
                    }
                    csvRows.Add(rowString.ToString(0, Math.Max(0, rowString.Length - 1)));
                });

                foreach (var csvRow in csvRows.ExtractAll())
                {
                    sw.WriteLine(csvRow);
                }
            }
        }
    }
}
