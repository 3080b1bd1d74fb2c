/*
 * Builds a service URL from a server name and parses server names back out of URLs.
 */
using System;

namespace Torvivia.WindowsClient
{
    public class TorviviaServiceUrl
    {
        private const string UrlPrefix = "http://";
        private const string UrlSuffix = "/amagnoservice/";
        public readonly Uri ServiceUrl;

        public TorviviaServiceUrl(string servername)
        {
            ServiceUrl = new Uri(UrlPrefix + servername + UrlSuffix);
        }

        public static bool TryParseServiceUrl(string torviviaServiceUrl, out Uri serviceUri)
        {
            return Uri.TryCreate(torviviaServiceUrl, UriKind.Absolute, out serviceUri);
        }

        public static bool TryParseServername(string torviviaServiceUrl, out string servername)
        {
            Uri resultUri;
            var ret = TryParseServiceUrl(torviviaServiceUrl, out resultUri);
            // On failure, servername is empty and the method returns false. On success, only the
            // host part is returned, without port or path.
            servername = ret ? resultUri.Host : string.Empty;
            return ret;
        }
    }
}
