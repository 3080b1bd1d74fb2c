/*
 * Fetches the server's settings once, on first demand, and serves WebLinksBaseUrl from the stored
 * response. Only one thread fetches at a time while others wait. A failed fetch leaves the error
 * response in place, so the next call tries again.
 */
using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;

using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Server settings
    /// </summary>
    public static class ServerSettings
    {
        /// <summary>
        /// Base url for web links.
        /// </summary>
        public static string WebLinksBaseUrl
        {
            get
            {
                // Ensures a fetch has been tried; if it failed, the URL read below is still the
                // initial null.
                GetSettings();

                lock (Sync)
                    return _settings.WebLinksBaseUrl;
            }
        }

        private static readonly object Sync = new object();
        private static bool _getting = false;
        private static GetSettingsResponse _settings = new GetSettingsResponse { Result = GetSettingsResult.ErrorGettingSettings,
                                                                                 WebLinksBaseUrl = null };

        private static void GetSettings()
        {
            var gettingSettings = false;

            try
            {
                // Polls every 50 ms: returns once settings are loaded, or claims the fetch when no
                // other thread holds it.
                while (true)
                {
                    lock (Sync)
                    {
                        if (_settings.Result == GetSettingsResult.Successfully)
                            return;

                        if (!_getting)
                        {
                            gettingSettings = true;
                            _getting = true;
                            break;
                        }
                    }
                    System.Threading.Thread.Sleep(50);
                }

                // Called outside the lock so that waiting threads can keep checking the flag while
                // the server call runs.
                var settings = ServiceClient.TorviviaServiceClient.GetSettings(new GetSettingsArg());

                lock (Sync)
                {
                    if (settings.Result == GetSettingsResult.Successfully)
                        _settings = settings;

                    _getting         = false;
                    gettingSettings = false;
                }
            }
            finally
            { 
                // Still set only if the server call threw; this releases the claim so another
                // caller can fetch.
                if (gettingSettings)
                    lock (Sync)
                        _getting = false;  
            }
        }
    }
}
