/*
 * Tracks how busy the selected server is, for display in the client. Reading
 * CurrentServerStateType returns the cached state at once. When that state is missing or older
 * than 30 seconds, the read also hands a refresh to Tools.StartTask. The refresh pings the server,
 * reads its job queue, and stores the state, tooltip and refresh time together under
 * ServerStateSync.
 */
using System;

using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Server state class.
    /// </summary>
    public static class ServerState
    {
        #region Properties

        internal static string ServerStateToolTip { get; [UsedImplicitly]
        private set; }

        /// <summary>
        /// Looks up the status text for the current state, for example key
        /// ServerStateType.Status.Busy, and inserts the selected server name; reading the state
        /// here may start a refresh.
        /// </summary>
        internal static string ServerStateText => string.Format(Resources.ResourceStrings.Get("ServerStateType.Status." + CurrentServerStateType),
                                                                TorviviaClientSettings.SelectedTorviviaServerName);

        #region ServerState

        /// <summary>
        /// Current state of the service.
        /// </summary>
        internal static ServerStateType CurrentServerStateType
        {
            get
            {
                lock (ServerStateSync)
                {
                    if (_serverStateType == null ||
                        _serverStateLastRefresh.AddSeconds(30.0d) < DateTime.Now)
                        Tools.StartTask(RefreshServerState);

                    // Until the first refresh stores a value, callers see Ok.
                    return _serverStateType ?? ServerStateType.Ok;
                }
            }
        }

        #endregion

        #endregion

        private static void RefreshServerState()
        {
            string toolTipText = Resources.ResourceStrings.Get("ServerStateType.Info");

            // Ping round trip in whole milliseconds, measured with DateTime.Now around the call.
            var dtPingRequested = DateTime.Now;

            BasicServiceClient.TorviviaBasicServiceClient.Ping(new TorviviaServiceReference.PingArg());

            var dtPingResponded = DateTime.Now;

            TimeSpan span = dtPingResponded.Subtract(dtPingRequested);

            int pingTime = Convert.ToInt32(span.TotalMilliseconds);

            var resp = ServiceClient.TorviviaServiceClient.GetServerState(new TorviviaServiceReference.GetServerStateArg());

            // EstimatedTime is a tick count; wrapping it in a DateTime lets it print as a time of
            // day in the tooltip.
            var estimatedTime = new DateTime(resp.EstimatedTime);

            // The subscription flag becomes the text True or False and is used as a resource key.
            string sText = string.Format(
                                         toolTipText,
                                         AppGlobal.VersionNr,
                                         Resources.ResourceStrings.Get(EventServiceClient.IsSubscribedToEventService.ToString()),
                                         resp.JobCount.ToString("N0"),
                                         estimatedTime.ToLongTimeString(),
                                         pingTime);

            // A tick is 100 ns, so 3,000,000,000 ticks is 300 s and 300,000,000 ticks is 30 s.
            // Example: an estimate of 45 s is 450,000,000 ticks, which gives Busy; 400 s gives
            // VeryBusy.
            ServerStateType type = estimatedTime.Ticks > 3 * (10000000L * 100L)
                               ? ServerStateType.VeryBusy : estimatedTime.Ticks > 300000000L
                                     ? ServerStateType.Busy : ServerStateType.Ok;

            lock (ServerStateSync)
            {
                _serverStateType = type;
                ServerStateToolTip = sText;
                _serverStateLastRefresh = DateTime.Now;
            }
        }

        #region Nested types

        public enum ServerStateType : byte
        {
            Ok,
            Busy,
            VeryBusy
        }

        #endregion

        #region Fields

        private static readonly object ServerStateSync = new object();
        private static DateTime _serverStateLastRefresh = DateTime.Now;
        private static ServerStateType? _serverStateType;

        #endregion
    }
}
