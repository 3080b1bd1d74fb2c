/*
 * Keeps one duplex WCF channel to the event service open and subscribed, so that server pushes
 * (messages, user state changes, log-off requests and system messages) reach the client. The
 * shared client, instance context and timing fields are used only while holding EventServiceSync.
 * IsSubscribedToEventService checks the channel at most every 30 seconds and rebuilds it through
 * ClearEventService and SubscribeEvents. A Faulted event on the channel or context routes to
 * OnEventServiceLost, which tears down and resubscribes. Incoming callbacks are handled by the
 * nested TorviviaListener, which hands them to the main form or the contact list.
 */
using System;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Security;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public static class EventServiceClient
    {
        /// <summary>
        /// Lock object for every method that reads or replaces _torviviaEventServiceClient,
        /// _eventContext or _nextConnectCheck; ClearEventService takes no lock itself and is only
        /// called by code already holding it.
        /// </summary>
        private static readonly object EventServiceSync = new object();
        private static TorviviaEventServiceClient _torviviaEventServiceClient;
        private static InstanceContext _eventContext;
        /// <summary>
        /// Deadline in DateTime ticks before which IsSubscribedToEventService trusts the local
        /// channel state; it starts at 0, so the first read always checks the server.
        /// </summary>
        private static long _nextConnectCheck;
        /// <summary>
        /// True while a locked method is working on the channel. OnEventServiceLost reads it
        /// without taking the lock, so Faulted events raised during that work are ignored instead
        /// of starting a second rebuild.
        /// </summary>
        private static bool _inEventServiceSync;

        private static bool EventServiceClientIsOpen
        {
            get
            {
                // All four must hold: the client exists and is Opened, its inner duplex channel is
                // Opened, and the instance context exists and is Opened. A null client
                // short-circuits before InnerDuplexChannel is touched.
                return _torviviaEventServiceClient != null
                       && _torviviaEventServiceClient.State == CommunicationState.Opened
                       && _torviviaEventServiceClient.InnerDuplexChannel.State == CommunicationState.Opened
                       && (_eventContext != null && _eventContext.State == CommunicationState.Opened);
            }
        }

        /// <summary>
        /// Reading this may reconnect: the state is trusted for 30 seconds, after which the
        /// server is asked whether the user is still subscribed, and on any other answer (or with
        /// no open channel) the channel is rebuilt.
        /// </summary>
        public static bool IsSubscribedToEventService
        {
            get
            {
                lock (EventServiceSync)
                {
                    _inEventServiceSync = true;
                    try
                    {
                        //ensure EventServiceClient every 30 second
                        if (_nextConnectCheck > DateTime.Now.Ticks)
                        {
                            // Inside the 30-second window no server call is made, so a channel
                            // that is open but no longer subscribed on the server is only noticed
                            // after the window ends.
                            return EventServiceClientIsOpen;
                        }
                        if (EventServiceClientIsOpen)
                        {
                            try
                            {
                                // Round trip to the server. The cached state is kept only if the
                                // result is Successfully and IsSubscribed is true; any other
                                // answer falls through to the rebuild below.
                                var isSubscribedRes = _torviviaEventServiceClient.IsUserSubscribed(new IsUserSubscribedArg { UserId = LogonDialog.AuthenticatedUserId });
                                if (isSubscribedRes.Result == TorviviaEventServiceResult.Successfully && isSubscribedRes.IsSubscribed)
                                {
                                    // 300000000 ticks of 100 ns each is 30 seconds.
                                    _nextConnectCheck = DateTime.Now.Ticks + 300000000; //set next connect time-out to 30 sec
                                    return true;
                                }
                            }
                            catch (Exception ex)
                            {
                                // A thread abort is passed on. Any other failure of the check is
                                // dropped and leads to the rebuild below.
                                if (ex is System.Threading.ThreadAbortException)
                                {
                                    throw;
                                }
                            }
                        }
                        try
                        {
                            // Tears the old channel down first, so SubscribeEvents sees no open
                            // client and builds a new context and client.
                            ClearEventService();
                            return SubscribeEvents();
                        }
                        finally
                        {
                            // The window is reset even when SubscribeEvents returns false, so a
                            // failing server is retried at most once per 30 seconds by this
                            // property.
                            _nextConnectCheck = DateTime.Now.Ticks + 300000000; //set next connect time-out to 30 sec
                        }
                    }
                    finally
                    {
                        _inEventServiceSync = false;
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes to the four event types and returns whether that worked. An already open
        /// channel is reused and only the Subscribe call is repeated. Otherwise a new channel is
        /// built first.
        /// </summary>
        internal static bool SubscribeEvents()
        {
            lock (EventServiceSync)
            {
                _inEventServiceSync = true;
                try
                {
                    if (!EventServiceClientIsOpen)
                    {
                        ClearEventService();

                        // The context must exist before the client, because callbacks arrive on
                        // the TorviviaListener it wraps.
                        _eventContext = new InstanceContext(new TorviviaListener());
                        // Only the host of ServiceBaseUrl is kept. The scheme becomes net.tcp, the
                        // port 808 and the path the event service path, with
                        // ServiceClient.ServiceIdentity as the expected endpoint identity.
                        _torviviaEventServiceClient = new TorviviaEventServiceClient(_eventContext, "Event",
                            new EndpointAddress(new Uri("net.tcp://" + new Uri(TorviviaClientSettings.ServiceBaseUrl).Host + ":808/amagnoeventservice/amagnoeventservice.svc"),
                                ServiceClient.ServiceIdentity));
                        // Credentials come from LogonDialog at build time; a channel that is
                        // reused keeps the credentials it was built with.
                        if (_torviviaEventServiceClient.ClientCredentials != null)
                        {
                            _torviviaEventServiceClient.ClientCredentials.UserName.UserName = LogonDialog.UserName;
                            _torviviaEventServiceClient.ClientCredentials.UserName.Password = LogonDialog.Password;
                        }
                    }
                    // The flags requested here are the same four as in UnsubscribeEvents, and each
                    // has a matching TorviviaListener method.
                    var subscriptionRes = _torviviaEventServiceClient.Subscribe(new SubscriptionArg { EventTypes = TorviviaEventType.Message | TorviviaEventType.UserStateChange | TorviviaEventType.LogOffRequest | TorviviaEventType.SystemMessage });
                    if (subscriptionRes.Result != SubscriptionResult.Successfully)
                    {
                        // A rejected subscription leaves no channel behind, so the next call
                        // starts from scratch.
                        ClearEventService();
                        new ClientExceptions.TorviviaClientException("Error subscribing events on event service", true);
                        return false;
                    }
                    // Faulted handlers are attached only after a successful Subscribe, so a
                    // channel that never subscribed does not trigger OnEventServiceLost.
                    _torviviaEventServiceClient.InnerDuplexChannel.Faulted += OnEventServiceLost;
                    _eventContext.Faulted += OnEventServiceLost;
                    return true;
                }
                catch (Exception ex)
                {
                    if (ex is MessageSecurityException)
                    {
                        // A security failure on the channel runs a full login through the login
                        // provider before teardown. This method still returns false, so the caller
                        // has to subscribe again.
                        Program.LoginProvider.Login();
                    }
                    ClearEventService();
                    new ClientExceptions.TorviviaClientException("Error creating EventServiceClient", ex, true);
                    return false;
                }
                finally
                {
                    _inEventServiceSync = false;
                }
            }
        }

        /// <summary>
        /// Sends Unsubscribe only if the channel is fully open. Whether or not that call succeeds,
        /// the finally block tears the channel down, so both fields are null afterwards.
        /// </summary>
        internal static void UnsubscribeEvents()
        {
            lock (EventServiceSync)
            {
                _inEventServiceSync = true;
                try
                {
                    try
                    {
                        if (EventServiceClientIsOpen)
                        {
                            _torviviaEventServiceClient.Unsubscribe(new UnsubscriptionArg { EventTypes = TorviviaEventType.Message | TorviviaEventType.UserStateChange | TorviviaEventType.LogOffRequest | TorviviaEventType.SystemMessage });
                        }
                    }
                    catch (Exception ex)
                    {
                        new ClientExceptions.TorviviaClientException("Error unsubscribing Events", ex, true);
                    }
                    finally
                    {
                        ClearEventService();
                    }
                }
                finally
                {
                    _inEventServiceSync = false;
                }
            }
        }
        /// <summary>
        /// Tears down the client and the instance context and sets both fields to null, running
        /// every step even if an earlier one throws (thread aborts excepted). Callers must hold
        /// EventServiceSync.
        /// </summary>
        private static void ClearEventService()
        {
            if (_eventContext != null)
            {
                // Handlers are removed before any Close or Abort, so the teardown itself cannot
                // raise OnEventServiceLost and start a resubscribe.
                _eventContext.Faulted -= OnEventServiceLost;
            }
            try
            {
                if (_torviviaEventServiceClient != null)
                {
                    try
                    {
                        _torviviaEventServiceClient.InnerDuplexChannel.Faulted -= OnEventServiceLost;
                        // A graceful Close is tried only from states where it can work. A faulted
                        // client goes straight to Abort below.
                        if (_torviviaEventServiceClient.State != CommunicationState.Closed
                            && _torviviaEventServiceClient.State != CommunicationState.Faulted)
                        {
                            _torviviaEventServiceClient.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is System.Threading.ThreadAbortException)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        try
                        {
                            // Abort runs for anything not cleanly closed: a faulted client, or one
                            // whose Close threw or timed out.
                            if (_torviviaEventServiceClient.State != CommunicationState.Closed)
                            {
                                _torviviaEventServiceClient.Abort();
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex is System.Threading.ThreadAbortException)
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            _torviviaEventServiceClient = null;
                        }
                    }
                }
            }
            finally
            {
                // The context is handled in an outer finally, so it is released even when the
                // client teardown throws.
                if (_eventContext != null)
                {
                    try
                    {
                        if (_eventContext.State != CommunicationState.Closed
                            && _eventContext.State != CommunicationState.Faulted)
                        {
                            // Closing the context waits at most 1 second, after which it is
                            // aborted below.
                            _eventContext.Close(new TimeSpan(0, 0, 1));
                        }
                    }
                    catch (Exception ex)
                    {
                        if (ex is System.Threading.ThreadAbortException)
                        {
                            throw;
                        }
                    }
                    finally
                    {
                        try
                        {
                            if (_eventContext.State != CommunicationState.Closed)
                            {
                                _eventContext.Abort();
                            }
                        }
                        catch (Exception ex)
                        {
                            if (ex is System.Threading.ThreadAbortException)
                            {
                                throw;
                            }
                        }
                        finally
                        {
                            _eventContext = null;
                        }
                    }
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private static void OnEventServiceLost(object sender, EventArgs args)
        {
            // The flag is checked without the lock, so a fault raised while another thread holds
            // the lock returns at once instead of queuing a second rebuild behind it.
            if (_inEventServiceSync)
            {
                return;
            }

            // Under the lock the channel is rebuilt in order: clear first, then subscribe.
            // SubscribeEvents sets _inEventServiceSync itself.
            lock (EventServiceSync)
            {
                ClearEventService();
                SubscribeEvents();
            }
        }

        #region TorviviaListener

        /// <summary>
        /// Callback target held by _eventContext. The service calls these methods on the duplex
        /// channel, and each one passes the data to client-side code.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        private sealed class TorviviaListener : ITorviviaEventServiceCallback
        {
            public void OnMessage(TorviviaMessage message)
            {
                Program.MainForm.HandleMessage(message);
            }

            public void OnUserStateChange(UserStateChangedMessage message)
            {
                // Changes to the logged-in user's own state are skipped; only other users are
                // updated in Contacts.
                if (LogonDialog.AuthenticatedUserId != message.UserId)
                {
                    Contacts.UpdateUserState(message.UserId, message.NewUserState);
                }
            }

            public void OnLogOffRequest()
            {
                Program.MainForm.DoClose();
            }

            public void OnSystemMessage(TorviviaSystemMessage message)
            {
                Program.MainForm.ShowSystemMessage(message.Id, message.Text, message.CreateDate);
            }
        }

        #endregion
    }
}
