// Compiled into the client (Torvivia.WindowsClient), the server stand-in and the client test kit: the test projects that
// use the kit see their internals. A new test project adds its assembly name here.
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("ClientTestKit")]
[assembly: InternalsVisibleTo("ClientStart.Tests")]
[assembly: InternalsVisibleTo("ClientMain.Tests")]
[assembly: InternalsVisibleTo("ClientContents.Tests")]
[assembly: InternalsVisibleTo("ClientStamps.Tests")]
[assembly: InternalsVisibleTo("ClientSearch.Tests")]
[assembly: InternalsVisibleTo("ClientExport.Tests")]
[assembly: InternalsVisibleTo("ClientDesktop.Tests")]
[assembly: InternalsVisibleTo("ClientFields.Tests")]
[assembly: InternalsVisibleTo("ClientMessages.Tests")]
