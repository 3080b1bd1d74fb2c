/*
 * Turns web link contract data into an address and a one-line summary built from localized
 * resource strings. The address is Link resolved against the configured base URL when one is set.
 */
using System;
using System.IO;
using LorvoMex;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
    public sealed partial class TorviviaWebLink : DataContractObject
    {
        public string GetLink()
        {
            var baseUrl = ServerSettings.WebLinksBaseUrl;
            // With no base URL, the stored Link is returned unchanged.
            if (baseUrl == null) return Link;
            return new Uri(Path.Combine(baseUrl, Link)).ToString();
        }

        public string GetText()
        {
            // ValidUntil is read as DateTime ticks. Null shows the one-time text and long.MaxValue
            // the permanent text. Any other value shows whole days counted from tomorrow's
            // midnight, so midnight five days from today shows 4. The password, report and zipped
            // parts appear only when set. The text ends with view or download, then the hit count
            // and Link in parentheses.
            return ResourceStrings.Get(@"TorviviaFileType." + FileType) + ", " +
                (FileVersion == null ? ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.CurrentVersion") : ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.Version") + FileVersion) + ", " +
                (ValidUntil != null ? (ValidUntil != long.MaxValue ? string.Format(ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.ValidTime"), new DateTime(ValidUntil.Value).Subtract(DateTime.Today.AddDays(1)).Days) : ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.ValidTimePermanent")) : ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.ValidTimeOneTime")) + ", " +
                (Password.IsNullOrEmpty() ? string.Empty : string.Format(ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.Password"), Password) + ", ") +
                (Report ? ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.Report") + ", " : string.Empty) +
                (Zipped ? ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.Zipped") + ", " : string.Empty) +
                (Inline ? ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.View") : ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.Download")) + ' ' + '(' + string.Format(ResourceStrings.Get(@"Toolbox.TabSeeAlso.WebLinks.Hits"), Counter) + ", " + Link + ')';
        }
    }
}
