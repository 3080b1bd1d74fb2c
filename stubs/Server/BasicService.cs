// Stands in for the document-management server, which can't be had: its Basic service (server
// description, registration, password reset, ping), reached without sign-in.
using System;
using System.ServiceModel;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    internal sealed class BasicService : ITorviviaBasicService
    {
        private readonly Store _store;

        internal BasicService(Store store)
        {
            _store = store;
        }

        /// <summary>
        /// The stand-in offers the client version of its settings (no download of it or of the
        /// updater), no web links and no coupons.
        /// </summary>
        public TorviviaServiceInfoResponse TorviviaServiceInfo()
        {
            return new TorviviaServiceInfoResponse
            {
                // The version of the service contract the stand-in serves.
                ServiceVersion = new TorviviaServiceVersion(12, 21),
                ServerType = TorviviaServerType.Network,
                AvailableClientVersion = _store.AvailableClientVersion,
                EmailRegistrationEnabled = true,
                EMailAttachmentBlackList = new string[0],
                EMailAttachmentWhiteList = new string[0]
            };
        }

        /// <summary>
        /// The stand-in grants no licence: the licence it reports has ended when the stand-in started
        /// (so the client's licence reminder shows), no documents, no licensed features.
        /// </summary>
        public GetServerInfoResponse GetServerInfo(GetServerInfoArg arg)
        {
            return new GetServerInfoResponse
            {
                Result = GetServerInfoResult.Successfully,
                ServerInfo = new TorviviaServerInfo { AuthType = AuthenticationType.Username, ServerType = ServerType.Standard, LicenseExpiresAt = Started.Ticks }
            };
        }

        private static readonly DateTime Started = DateTime.Now;

        public CreateNewUserResponse CreateNewUser(CreateNewUserArg arg)
        {
            if (string.IsNullOrWhiteSpace(arg.UserName) || string.IsNullOrWhiteSpace(arg.Name))
                return new CreateNewUserResponse { Result = CreateNewUserResult.InvalidArguments };
            if (_store.FindAccount(arg.UserName) != null)
                return new CreateNewUserResponse { Result = CreateNewUserResult.UserAlreadyExists };
            var account = _store.AddAccount(arg.UserName, Store.NewPassword(arg.UserName), arg.Name, arg.Language);
            account.PasswordGenerated = true;
            if (!string.IsNullOrEmpty(arg.InvitationPin))
                _store.AcceptInvitation(account, arg.InvitationPin);
            return new CreateNewUserResponse { Result = CreateNewUserResult.Created };
        }

        public ResetPasswordResponse ResetPassword(ResetPasswordArg arg)
        {
            var account = _store.FindAccount(arg.UserName);
            if (account == null)
                return new ResetPasswordResponse { Result = ResetPasswordResult.WrongUserName };
            account.Password = Store.NewPassword(account.User.UserName);
            account.PasswordGenerated = true;
            return new ResetPasswordResponse { Result = ResetPasswordResult.Reseted };
        }

        /// <summary>
        /// The stand-in has no product history.
        /// </summary>
        public GetProductChangesResponse GetProductChanges(GetProductChangesArg arg)
        {
            return new GetProductChangesResponse { Result = GetProductChangesResult.Successfully, Changes = new ProductChange[0] };
        }

        public PingResponse Ping(PingArg arg)
        {
            return new PingResponse { Result = PingResult.Successfully };
        }

        // The client never calls these.
        public TorviviaCaptcha GetCaptcha() => throw Store.NotOffered();
        public GetAutoUpdaterResponse GetAutoUpdater(GetAutoUpdaterArg arg) => throw Store.NotOffered();
        public GetWindowsClientResponse GetWindowsClient(GetWindowsClientArg arg) => throw Store.NotOffered();
        public SetClientInstanceResponse SetClientInstance(SetClientInstanceArg arg) => throw Store.NotOffered();
        public GetPrinterDriverResponse GetPrinterDriver(GetPrinterDriverArg arg) => throw Store.NotOffered();
        public GetAutoUpdaterGuiResponse GetAutoUpdaterGui(GetAutoUpdaterGuiArg arg) => throw Store.NotOffered();
        public GetContentToWebLinkResponse GetContentToWebLink(GetContentToWebLinkArg arg) => throw Store.NotOffered();
        public LoadStreamToDownloadTicketResponse LoadStreamToDownloadTicket(LoadStreamToDownloadTicketArg arg) => throw Store.NotOffered();
    }
}
