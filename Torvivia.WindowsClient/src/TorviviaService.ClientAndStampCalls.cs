/*
 * Routes typed calls to a remote WCF service through one shared, lazily built client, and adds
 * retry, re-login and error-dialog handling around every call. The ServiceClient property builds
 * that client under a lock and rebuilds it once it leaves the Created, Opening or Opened states.
 * CallServiceMethod runs each call, retries transport failures, and turns security faults into
 * user messages and a default response. Each public method passes a lambda that reads
 * ServiceClient again on every attempt, plus a factory for its error response. UpdateStamp also
 * clears cached stamp data after a successful update.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Security;
using System.Threading;
using Torvivia.ClientExceptions;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    sealed partial class TorviviaService : ITorviviaService
    {
        /// <summary>
        /// Returns the shared client, creating it on first use and replacing it once its state is
        /// Closing, Closed or Faulted, because a client in those states cannot carry further calls.
        /// </summary>
        [NotNull]
        TorviviaServiceClient ServiceClient
        {
            get
            {
                // The lock keeps concurrent callers from each building a client and overwriting
                // one another, so all threads share one instance.
                lock (_syncObj)
                {
                    if (_serviceClient == null || (_serviceClient.State != CommunicationState.Created && _serviceClient.State != CommunicationState.Opening && _serviceClient.State != CommunicationState.Opened))
                    {
                        // Builds the client from the "wsHttp" endpoint configuration, pointed at
                        // TorviviaService.svc under the configured base URL and checked against
                        // the expected service identity.
                        var result = new TorviviaServiceClient("wsHttp", new EndpointAddress(new Uri(Path.Combine(TorviviaClientSettings.ServiceBaseUrl, "TorviviaService.svc")), Torvivia.WindowsClient.ServiceClient.ServiceIdentity));
                        // Finds the HTTP transport element in the binding's element list so the
                        // proxy choice can be applied before the client is first used.
                        var httpTransport = (result.Endpoint.Binding as CustomBinding).Elements.OfType<HttpTransportBindingElement>().FirstOrDefault();

                        if (httpTransport != null)
                            httpTransport.UseDefaultWebProxy = Program.UseDefaultWebproxy;
                        // Credentials are read from the logon dialog only here, when a client is
                        // built, so new credentials take effect only after the client is rebuilt.
                        if (result.ClientCredentials != null)
                        {
                            result.ClientCredentials.UserName.UserName = LogonDialog.UserName;
                            result.ClientCredentials.UserName.Password = LogonDialog.Password;
                        }
                        _serviceClient = result;
                    }
                    return _serviceClient;
                }
            }
        }

        /// <summary>
        /// Clears the cached client so the next ServiceClient access builds a new one with the
        /// current logon credentials and proxy setting.
        /// </summary>
        internal void ResetServiceClient()
        {
            lock (_syncObj)
                _serviceClient = null;
        }

        /// <summary>
        /// Runs func(arg) and returns its result, retrying failures up to Retries attempts.
        /// defaultResponse gets true when a security fault ends the call and false when the retries
        /// run out.
        /// </summary>
        static TResponse CallServiceMethod<TResponse, TArg>(Func<TArg, TResponse> func, string funcName, TArg arg, Func<bool, TResponse> defaultResponse)
        {
            // Serves as the attempt budget: with Retries = 3, failures leave 2 and then 1, and the
            // third failure reaches 0 and stops, so Retries counts total attempts.
            int maxRetryCount = Retries;
            while (true)
            {
                TResponse result;
                try
                {
                    result = func(arg);
                }
                catch (Exception ex)
                {
                    // Only a MessageSecurityException that wraps a FaultException is handled as an
                    // authentication or account fault. Any other security exception falls through
                    // to the ordinary retry path.
                    var securityException = ex as MessageSecurityException;
                    if (securityException != null)
                    {
                        var faultException = securityException.InnerException as FaultException;
                        if (faultException != null)
                        {
                            // The fault reason text selects the reaction. Every case except a
                            // successful re-login ends the call at once with
                            // defaultResponse(true), without retrying.
                            switch (faultException.Reason.ToString())
                            {
                                case "UnknownToken":
                                    // An expired or unknown token triggers a fresh login. The call
                                    // is retried without sleeping only if the login succeeds and
                                    // attempts remain, and because of the short-circuit the budget
                                    // shrinks only when the login succeeds.
                                    if (Program.LoginProvider.Login() == LoginStatus.Success && --maxRetryCount > 0)
                                        continue;
                                    break;
                                case "WrongPassword":
                                    TorviviaMessageBox.ShowError("LogonDialog.LogonErrorWrongPassword", true);
                                    break;
                                case "UnknownUser":
                                    TorviviaMessageBox.ShowError("LogonDialog.LogonErrorWrongEmailAddress", true);
                                    break;
                                // Rate-limits the maintenance dialog for authenticated users.
                                // 3,000,000,000 ticks of 100 ns is 300 seconds, so repeat faults
                                // within five minutes of the last dialog are silent. Before
                                // authentication, the dialog is shown every time.
                                case "Maintenance":
                                {
                                    if (!LogonDialog.AuthenticatedUserId.IsEmpty())
                                    {
                                        DateTime now = DateTime.Now;
                                        if ((now.Ticks - _lastMaintenanceMessage) <= 3000000000L)
                                            break;
                                    }
                                    TorviviaMessageBox.ShowError("LogonDialog.Maintenance", true);
                                    _lastMaintenanceMessage = DateTime.Now.Ticks;
                                    break;
                                }
                                case "UserIsNotActive":
                                case "LicenseExpired":
                                case "ManipulatedData":
                                    // Builds the resource key from the reason text, so these three
                                    // reasons need matching LogonDialog resource entries.
                                    TorviviaMessageBox.ShowError("LogonDialog." + faultException.Reason, true);
                                    break;
                                default:
                                    break;
                            }
                            // Reached for every recognised or unrecognised fault reason except the
                            // UnknownToken retry, marking the response as an
                            // authentication-related failure.
                            result = defaultResponse(true);
                            return result;
                        }
                    }
                    // In execution mode, a client exception is constructed around the failure,
                    // labelled with the service method name.
                    if (Program.ExecutionMode)
                        new TorviviaClientException(ex, "Error at " + funcName, true);
                    // Each non-security failure uses up one attempt. Once the budget reaches zero,
                    // the loop exits to the final default response.
                    if (--maxRetryCount <= 0)
                        break;
                    // Waits between transport-level retries, which gives a faulted client time to
                    // be replaced when the lambda next reads ServiceClient.
                    Thread.Sleep(SleepBetweenRetries);
                    continue;
                }
                return result;
            }
            // Reached only after the retries run out, so callers receive an error response and no
            // exception.
            return defaultResponse(false);
        }

        /// <summary>
        /// Each wrapper reads ServiceClient inside its lambda, so each retry can pick up a rebuilt
        /// client. Each maps every failure to its own error result, ignoring the authentication
        /// flag.
        /// </summary>
        public LoadPDFStreamResponse LoadPDFStream(LoadPDFStreamArg arg)
        {
            return CallServiceMethod(a => ServiceClient.LoadPDFStream(a), "LoadPDFStream",
                arg, authenticationError => new LoadPDFStreamResponse { Result = LoadPDFStreamResult.ErrorLoadingPDFStream });
        }

        public GetImageConversionsResponse GetImageConversions(GetImageConversionsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetImageConversions(a), "GetImageConversions",
                arg, authenticationError => new GetImageConversionsResponse { Result = GetImageConversionsResult.ErrorGettingImageConversions });
        }

        public GetImageConversionResponse GetImageConversion(GetImageConversionArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetImageConversion(a), "GetImageConversion",
                arg, authenticationError => new GetImageConversionResponse { Result = GetImageConversionResult.ErrorGettingImageConversion });
        }

        public LoadPreviewImageStreamResponse LoadPreviewImageStream(LoadPreviewImageStreamArg arg)
        {
            return CallServiceMethod(a => ServiceClient.LoadPreviewImageStream(a), "LoadPreviewImageStream",
                arg, authenticationError => new LoadPreviewImageStreamResponse { Result = LoadPreviewImageStreamResult.ErrorLoadingPreviewImageStream });
        }

        public AddPropertyDefinitionResponse AddPropertyDefinition(AddPropertyDefinitionArg arg)
        {
            return CallServiceMethod(a => ServiceClient.AddPropertyDefinition(a), "AddPropertyDefinition",
                arg, authenticationError => new AddPropertyDefinitionResponse { Result = AddPropertyDefinitionResult.ErrorAddingPropertyDefinition });
        }

        public DeleteFromDesktopResponse DeleteFromDesktop(DeleteFromDesktopArg arg)
        {
            return CallServiceMethod(a => ServiceClient.DeleteFromDesktop(a), "DeleteFromDesktop",
                arg, authenticationError => new DeleteFromDesktopResponse { Result = DeleteFromDesktopResult.ErrorDeletingFromDesktop });
        }

        public GetGroupContentCountResponse GetGroupContentCount(GetGroupContentCountArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetGroupContentCount(a), "GetGroupContentCount",
                arg, authenticationError => new GetGroupContentCountResponse { Result = GetGroupContentCountResult.ErrorGettingGroupContentCount });
        }

        public SetVersioningTypeResponse SetVersioningType(SetVersioningTypeArg arg)
        {
            return CallServiceMethod(a => ServiceClient.SetVersioningType(a), "SetVersioningType",
                arg, authenticationError => new SetVersioningTypeResponse { Result = SetVersioningTypeResult.ErrorSettingVersioningType });
        }

        public GetVersionInfosResponse GetVersionInfos(GetVersionInfosArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetVersionInfos(a), "GetVersionInfos",
                arg, authenticationError => new GetVersionInfosResponse { Result = GetVersionInfosResult.ErrorGettingVersionInfos });
        }

        public GetVersionResponse GetVersion(GetVersionArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetVersion(a), "GetVersion",
                arg, authenticationError => new GetVersionResponse { Result = GetVersionResult.ErrorGettingVersion });
        }

        public RestoreContentVersionResponse RestoreContentVersion(RestoreContentVersionArg arg)
        {
            return CallServiceMethod(a => ServiceClient.RestoreContentVersion(a), "RestoreContentVersion",
                arg, authenticationError => new RestoreContentVersionResponse { Result = RestoreContentVersionResult.ErrorRestoringContentVersion });
        }

        /// <summary>
        /// The stamp calls below follow the same pattern: the server response on success, and a
        /// fixed Error result after a fault or exhausted retries.
        /// </summary>
        public GetStampsResponse GetStamps(GetStampsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetStamps(a), "GetStamps",
                arg, authenticationError => new GetStampsResponse { Result = GetStampsResult.ErrorGettingStamps });
        }

        public GetStampFieldsResponse GetStampFields(GetStampFieldsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetStampFields(a), "GetStampFields",
                arg, authenticationError => new GetStampFieldsResponse { Result = GetStampFieldsResult.ErrorGettingStampFields });
        }

        public CreateNewStampResponse CreateNewStamp(CreateNewStampArg arg)
        {
            return CallServiceMethod(a => ServiceClient.CreateNewStamp(a), "CreateNewStamp",
                arg, authenticationError => new CreateNewStampResponse { Result = CreateNewStampResult.ErrorCreatingNewStamp });
        }

        /// <summary>
        /// Wraps the update call and, only on success, invalidates the cached data for the updated
        /// stamp.
        /// </summary>
        public UpdateStampResponse UpdateStamp(UpdateStampArg arg)
        {
            UpdateStampResponse result = CallServiceMethod(a => ServiceClient.UpdateStamp(a), "UpdateStamp",
                arg, authenticationError => new UpdateStampResponse { Result = UpdateStampResult.ErrorUpdatingStamp });
            // Error responses from the default factory carry ErrorUpdatingStamp, so a failed call
            // leaves the cache untouched.
            if (result.Result == UpdateStampResult.Successfully)
            {
                // Removes the stamp's cached actions and fields by its id, so later reads load
                // them again rather than returning pre-update data.
                Cache.StampActions.Remove(arg.StampId);
                Cache.StampFields.Remove(arg.StampId);
            }
            return result;
        }

        public DeleteStampResponse DeleteStamp(DeleteStampArg arg)
        {
            return CallServiceMethod(a => ServiceClient.DeleteStamp(a), "DeleteStamp",
                arg, authenticationError => new DeleteStampResponse { Result = DeleteStampResult.ErrorDeletingStamp });
        }

        public StampContentsResponse StampContents(StampContentsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.StampContents(a), "StampContents",
                arg, authenticationError => new StampContentsResponse { Result = StampContentsResult.ErrorStampingContents });
        }

        public UpdatePropertyDefinitionResponse UpdatePropertyDefinition(UpdatePropertyDefinitionArg arg)
        {
            return CallServiceMethod(a => ServiceClient.UpdatePropertyDefinition(a), "UpdatePropertyDefinition",
                arg, authenticationError => new UpdatePropertyDefinitionResponse { Result = UpdatePropertyDefinitionResult.ErrorUpdatingPropertyDefinition });
        }

        public GetMagnetsByIdsResponse GetMagnetsByIds(GetMagnetsByIdsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetMagnetsByIds(a), "GetMagnetsByIds",
                arg, authenticationError => new GetMagnetsByIdsResponse { Result = GetMagnetsByIdsResult.ErrorGettingMagnetsByIds });
        }

        public GetStampsByIdsResponse GetStampsByIds(GetStampsByIdsArg arg)
        {
            return CallServiceMethod(a => ServiceClient.GetStampsByIds(a), "GetStampsByIds",
                arg, (authenticationError) => new GetStampsByIdsResponse { Result = GetStampsByIdsResult.ErrorGettingStampsByIds });
        }

        public SetAllowServersideImportResponse SetAllowServersideImport(SetAllowServersideImportArg arg)
        {
            return CallServiceMethod(a => ServiceClient.SetAllowServersideImport(a), "SetAllowServersideImport",
                arg, authenticationError => new SetAllowServersideImportResponse { Result = SetAllowServersideImportResult.ErrorSettingAllowServersideImport });
        }

        public SetImportBehaviourResponse SetImportBehaviour(SetImportBehaviourArg arg)
        {
            return CallServiceMethod(a => ServiceClient.SetImportBehaviour(a), "SetImportBehaviour",
                arg, authenticationError => new SetImportBehaviourResponse { Result = SetImportBehaviourResult.ErrorSettingImportBehaviour });
        }

        /// <summary>
        /// Like every other wrapper here, a rejected or failed redemption comes back as
        /// ErrorRedeemingCoupon instead of throwing to the caller.
        /// </summary>
        public RedeemCouponResponse RedeemCoupon(RedeemCouponArg arg)
        {
            return CallServiceMethod(a => ServiceClient.RedeemCoupon(a), "RedeemCoupon",
                arg, authenticationError => new RedeemCouponResponse { Result = RedeemCouponResult.ErrorRedeemingCoupon });
        }
    }
}
