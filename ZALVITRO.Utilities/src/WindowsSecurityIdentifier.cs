/*
 * String forms of well-known Windows security identifiers, held as constants that can be passed to
 * SecurityIdentifier from System.Security.Principal.
 */
using System.Security.Principal;
using JetBrains.Annotations;

namespace ZALVITRO.Utilities
{
  // http://support.microsoft.com/kb/243330

  public class WindowsSecurityIdentifier
  {
    public const string Everyone = "S-1-1-0";

    public const string AuthenticatedUsers = "S-1-5-11";

    public const string LocalSystem = "S-1-5-18";

    public const string NetworkService = "S-1-5-20";

    public const string IIS_IUSRS = "S-1-5-32-568";
  }
}
