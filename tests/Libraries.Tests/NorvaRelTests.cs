/*
 * Checks the text helpers that split stamp and search strings into parts, parse user input into
 * dates and numbers, name files and protect passwords, each with fixed inputs and expected
 * results. The last test runs the mail helper up to the Simple MAPI call, which fails here, and
 * waits for its error callback.
 */
using System;
using System.Linq;
using NorvaRel;
using Xunit;

namespace Libraries.Tests
{
    public class NorvaRelTests
    {
        [Fact]
        public void PasswordIsEncryptedAndDecrypted()
        {
            // A fixed 24-byte key; the same key must decrypt what it encrypted.
            var key = Enumerable.Range(1, 24).Select(i => (byte)(i * 7)).ToArray();
            // The empty password is included, and its encrypted form must still differ from it.
            foreach (var password in new[] { "geheim", "Pässwört mit € und Leerzeichen", string.Empty })
            {
                var encrypted = PasswordTool.Encrypt(password, key);
                Assert.NotEqual(password, encrypted);
                Assert.Equal(password, PasswordTool.Decrypt(encrypted, key));
            }
        }

        [Fact]
        public void StampFieldMakrosAreSplit()
        {
            // The parts come in order: the leading text, the date macro, " von ", the user name,
            // the named input, a space, the plain input and the rest. The name and default of an
            // inputbox are split at the pipe.
            var parts = "Datum: #currentdate:yyyy.MM.dd HH:mm# von #USERNAME##inputbox:Kunde|Meier# #inputbox# #previousvalue:x# #".SplitStampFieldMakros();

            Assert.Equal(
                new[]
                {
                    StampFieldMakro.Type.StaticValue, StampFieldMakro.Type.FormattedCurrentDate, StampFieldMakro.Type.StaticValue,
                    StampFieldMakro.Type.Username, StampFieldMakro.Type.NamedUserInput, StampFieldMakro.Type.StaticValue,
                    StampFieldMakro.Type.UserInput, StampFieldMakro.Type.StaticValue
                },
                parts.Select(p => p.MakroType).ToArray());
            Assert.Equal("Datum: ", parts[0].Parameter);
            Assert.Equal("yyyy.MM.dd HH:mm", parts[1].Parameter);
            Assert.Equal("Kunde", parts[4].Parameter);
            Assert.Equal("Meier", parts[4].DefaultValue);
            // An unknown makro and a lone '#' stay text.
            Assert.Equal(" #previousvalue:x# #", parts[7].Parameter);

            // ToMakro builds a macro from a name and a parameter that splits back into one part.
            // The colons inside the time format stay in the parameter.
            var makro = TorviviaStringTool.SplitStampFieldMakros(TorviviaStringTool.ToMakro("currentdate", "yyyy.MM.dd HH:mm:ss")).Single();
            Assert.Equal(StampFieldMakro.Type.FormattedCurrentDate, makro.MakroType);
            Assert.Equal("yyyy.MM.dd HH:mm:ss", makro.Parameter);
            // A null string splits into no parts.
            Assert.Empty(((string)null).SplitStampFieldMakros());
        }

        [Fact]
        public void VisualStampRowMakrosAreSplit()
        {
            var id = Guid.NewGuid();
            var parts = TorviviaStringTool.SplitVisualStampRowMakros("Nr. #4711# " + id.ToMakro() + "!");

            // #4711# is not a Guid macro, so it stays inside the static text before the field id.
            Assert.Equal(34, id.ToMakro().Length);
            Assert.Equal(new[] { VisualStampRowMakro.Type.StaticValue, VisualStampRowMakro.Type.PropDefId, VisualStampRowMakro.Type.StaticValue }, parts.Select(p => p.MakroType).ToArray());
            Assert.Equal("Nr. #4711# ", parts[0].String);
            Assert.Equal(id, parts[1].Id);
        }

        [Fact]
        public void DatesAndNumbersAreParsed()
        {
            int? year, month, day;
            decimal? number;

            // 2015-03-07 is read year first. 31.02.2015 is no real date, so all three date parts
            // stay null.
            TorviviaParseTool.Parse("2015-03-07", out year, out month, out day, out number);
            Assert.Equal(new int?[] { 2015, 3, 7 }, new[] { year, month, day });

            TorviviaParseTool.Parse("31.02.2015", out year, out month, out day, out number);
            Assert.Equal(new int?[] { null, null, null }, new[] { year, month, day });

            // Month and year alone leave the day null.
            TorviviaParseTool.Parse("3/2015", out year, out month, out day, out number);
            Assert.Equal(new int?[] { 2015, 3, null }, new[] { year, month, day });

            // A bare 1999 fills both the year and the number.
            TorviviaParseTool.Parse("1999", out year, out month, out day, out number);
            Assert.Equal(1999, year);
            Assert.Equal(1999m, number);

            // The comma serves as the decimal separator and the euro sign is dropped, so 12,50€
            // gives 12.5 and sets no year.
            TorviviaParseTool.Parse("12,50€", out year, out month, out day, out number);
            Assert.Equal(12.5m, number);
            Assert.Null(year);
        }

        [Fact]
        public void NextNameCountsUpInHex()
        {
            // A name without a counter gets _0000 before the extension, and an existing counter
            // counts up in hex, so 0009 becomes 000A.
            Assert.Equal("report_0000.pdf", TorviviaFileTool.NextName("report.pdf"));
            Assert.Equal("report_000A.pdf", TorviviaFileTool.NextName("report_0009.pdf"));
        }

        [Fact]
        public void EmailAddressesAndSearchTermsAreChecked()
        {
            Assert.True(TorviviaStringTool.IsValidEmailAddress("max.muster@example.com"));
            // An address with no dot in its domain is refused, and null gives false.
            Assert.False(TorviviaStringTool.IsValidEmailAddress("max.muster@example"));
            Assert.False(TorviviaStringTool.IsValidEmailAddress(null));

            var text = "  Rechnung   \"Firma Meier\"  OR 2015 ";
            bool isBoolean;
            // Quotes join words into one term without the quotes. The text is rewritten through
            // ref with single spaces and trimmed ends, and the OR sets isBoolean.
            Assert.Equal(new[] { "Rechnung", "Firma Meier", "OR", "2015" }, TorviviaStringTool.SplitSearchTerms(ref text, out isBoolean, true));
            Assert.Equal("Rechnung \"Firma Meier\" OR 2015", text);
            Assert.True(isBoolean);
        }

        [Fact]
        public void MailToolRunsUpToTheHostCallAndLogsItsError()
        {
            string logged = null;
            var mailTool = new MapiMailTool { Body = "Link", LogErrorMessage = s => logged = s };
            // The test assembly's own file is attached, so the file list is not empty.
            mailTool.Files.Add(typeof(NorvaRelTests).Assembly.Location);

            // The error comes through LogErrorMessage, possibly after ShowDialog returns, so
            // logged is polled up to 50 times at 100 ms, about five seconds.
            mailTool.ShowDialog();

            // Simple MAPI is the Windows host; here the call fails and the failure is logged.
            for (var i = 0; i < 50 && logged == null; i++)
                System.Threading.Thread.Sleep(100);
            Assert.Contains("MAPISendMail", logged);
        }
    }
}
