/*
 * Checks that CsvExport writes a header and rows with ';' and can append without a header, and
 * that TSLogger writes an exception into a day file under the given root.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;
using ZALVITRO.DataExchangeUtilities;
using ZALVITRO.TSLogging;

namespace ZALVITRO.Tests
{
    public class DataExchangeAndLoggingTests
    {
        [Fact]
        public void CsvExportWritesHeaderAndRowsAndAppendsWithoutHeader()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                var export = new CsvExport(path);
                export.WriteRows(new[] { "Name", "Size", "Note" }, new[] { new CsvRow(new[] { "a.pdf", "12", "" }) });
                // The third argument appends. The header passed here is not written, and the empty
                // field in the first row still leaves its trailing separator.
                export.WriteRows(new[] { "Name" }, new[] { new CsvRow(new[] { "b.pdf", "3", "x" }) }, true);
                Assert.Equal(new[] { "Name;Size;Note", "a.pdf;12;", "b.pdf;3;x" }, File.ReadAllLines(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void LoggerWritesTheExceptionIntoTheFileOfTheDay()
        {
            var root = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                TSLogger.Get(root).Log(new InvalidOperationException("disk full"));
                var file = Path.Combine(root, DateTime.Now.ToString("yyyy-MM", System.Globalization.CultureInfo.InvariantCulture), DateTime.Now.ToString("yyyyMMdd", System.Globalization.CultureInfo.InvariantCulture) + ".xml");
                // The logger writes in the background, so the day file, named from local time as
                // yyyy-MM/yyyyMMdd.xml, is polled for up to ten seconds.
                for (var i = 0; i < 100 && !(File.Exists(file) && File.ReadAllText(file).Contains("disk full")); i++)
                    Thread.Sleep(100);
                var text = File.ReadAllText(file);
                Assert.Contains("Name=\"InvalidOperationException\"", text);
                Assert.Contains("<message>disk full</message>", text);
            }
            finally
            {
                // Waits for any write still pending, and ignores an IOException on delete, so that
                // clean-up cannot fail the test.
                Thread.Sleep(300);
                try { Directory.Delete(root, true); } catch (IOException) { }
            }
        }
    }
}
