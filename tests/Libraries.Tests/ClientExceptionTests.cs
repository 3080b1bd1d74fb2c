/*
 * Points the static Logger of TorviviaClientException at a fresh folder in the temp directory,
 * then checks that log messages and client exceptions appear in the XML files written there.
 * Entries may appear only after the call returns, so each check polls the files. Convert is
 * checked to pass client exceptions through unchanged and to wrap and log any other exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using Torvivia.ClientExceptions;
using Xunit;
using ZALVITRO.TSLogging;

namespace Libraries.Tests
{
    public class ClientExceptionTests
    {
        /// <summary>
        /// A new Guid per run keeps each run's log folder apart.
        /// </summary>
        private static readonly string LogPath = Path.Combine(Path.GetTempPath(), "LibTests.Log." + Guid.NewGuid().ToString("N"));

        static ClientExceptionTests()
        {
            // Setting the logger in the static constructor puts it in place before any test
            // creates an exception.
            TorviviaClientException.Logger = TSLogger.Get(LogPath);
        }

        private static string LogText()
        {
            // The logger replaces its file while writing, so a file may vanish between the calls.
            return string.Concat(Directory.GetFiles(LogPath, "*.xml", SearchOption.AllDirectories).Select(f =>
            {
                try { return File.ReadAllText(f); }
                catch (IOException) { return string.Empty; }
            }));
        }

        private static bool Logged(string text)
        {
            // Polls up to 100 times, 100 ms apart, giving a text about ten seconds to appear; the
            // final read decides the result.
            for (var i = 0; i < 100 && !LogText().Contains(text); i++)
                Thread.Sleep(100);
            return LogText().Contains(text);
        }

        [Fact]
        public void LogMessagesAndClientExceptionsAreWrittenToTheLog()
        {
            new LogMessage("Error sending mail: 'no mail program'");
            new TorviviaClientException(new IOException("disk full"), "Error saving printed file");

            Assert.True(Logged("Error sending mail: 'no mail program'"));
            Assert.True(Logged("disk full"));
            // GDI-Objects is in neither message, so it is text the log adds to an entry.
            Assert.True(Logged("GDI-Objects"));
        }

        [Fact]
        public void ConvertWrapsAndLogsOtherExceptionsOnce()
        {
            // The last assert checks that the text of this exception never reaches the log.
            var client = new TorviviaClientException("already logged", false);
            var original = new InvalidOperationException("wrapped " + Guid.NewGuid());

            Assert.Same(client, TorviviaClientException.Convert(client));
            var converted = TorviviaClientException.Convert(original);
            Assert.IsAssignableFrom<TorviviaClientException>(converted);
            // The wrapper's ToString gives the same text as the wrapped exception's.
            Assert.Equal(original.ToString(), converted.ToString());
            Assert.True(Logged(original.Message));
            // The log entry names the type of the wrapped exception.
            Assert.Contains("Name=\"System.InvalidOperationException\"", LogText());
            Assert.DoesNotContain("already logged", LogText());
        }
    }
}
