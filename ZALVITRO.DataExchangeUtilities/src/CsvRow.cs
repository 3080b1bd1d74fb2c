/*
 * Holds one row's cell values, which CsvExport joins with its field separator.
 */
namespace ZALVITRO.DataExchangeUtilities
{
    public class CsvRow
    {
        public readonly string[] Cells;

        public CsvRow(string[] cells)
        {
            Cells = cells;
        }
    }
}
