/*
 * Shared client constants: a URI scheme prefix, a newline indented by six spaces, and '#'.
 */
using System;


namespace Torvivia.WindowsClient
{
  internal static class Constants
  {
    internal const String TorviviaUriScheme = "torvivia://";
    internal readonly static String IndentedNewLine = Environment.NewLine + "      ";
    internal const char DocumentNo = '#';
  }
}
