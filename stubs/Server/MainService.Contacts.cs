// Stands in for the document-management server, which can't be had: contacts, invitations,
// settings of the user and the server, web links and the server's state.
using System;
using System.Globalization;
using System.Linq;
using System.Net.Sockets;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class MainService
    {
        /// <summary>
        /// The users who share a group with the caller, himself included.
        /// </summary>
        public GetContactsResponse GetContacts(GetContactsArg arg)
        {
            return new GetContactsResponse { Result = GetContactsResult.Successfully, Users = Array(_store.ContactsOf(Me).Select(a => a.User)) };
        }

        public GetContactResponse GetContact(GetContactArg arg)
        {
            var contact = _store.ContactsOf(Me).FirstOrDefault(a => a.User.Id == arg.UserId);
            return new GetContactResponse { Result = contact != null ? GetContactResult.Successfully : GetContactResult.ErrorGettingContact, User = contact?.User };
        }

        /// <summary>
        /// Each invited person gets a PIN for the group and role; the stand-in sends no e-mail and
        /// writes the PIN to its console.
        /// </summary>
        public InviteResponse Invite(InviteArg arg)
        {
            var me = Me;
            if (!_store.CanEdit(arg.GroupId, me) || arg.Invitations == null || arg.Invitations.Keys.Any(r => r == Role.None || r > _store.RoleOf(arg.GroupId, me)))
                return new InviteResponse { Result = InviteResult.ErrorInviting };
            foreach (var pair in arg.Invitations)
                foreach (var contact in pair.Value ?? new SimpleContact[0])
                    _store.Invite(arg.GroupId, pair.Key, contact);
            return new InviteResponse { Result = InviteResult.Successfully };
        }

        public AcceptInvitationResponse AcceptInvitation(AcceptInvitationArg arg)
        {
            return new AcceptInvitationResponse { Result = _store.AcceptInvitation(Caller, arg.Pin) };
        }

        /// <summary>
        /// The stand-in has no coupons.
        /// </summary>
        public RedeemCouponResponse RedeemCoupon(RedeemCouponArg arg)
        {
            return new RedeemCouponResponse { Result = RedeemCouponResult.InvalidCoupon, LeftContingent = Caller.User.LeftContingent };
        }

        /// <summary>
        /// The stand-in offers no web links, so it has no address for them.
        /// </summary>
        public GetSettingsResponse GetSettings(GetSettingsArg arg)
        {
            return new GetSettingsResponse { Result = GetSettingsResult.Successfully };
        }

        public GetUserSettingsResponse GetUserSettings(GetUserSettingsArg arg)
        {
            var account = Caller;
            return new GetUserSettingsResponse
            {
                Result = GetUserSettingsResult.Successfully,
                MessageFilters = account.MessageFilters,
                SearchHotKey = account.SearchHotKey,
                SearchHotKeyModifier = account.SearchHotKeyModifier
            };
        }

        public SetUserSettingsResponse SetUserSettings(SetUserSettingsArg arg)
        {
            var account = Caller;
            account.SearchHotKey = arg.SearchHotKey;
            account.SearchHotKeyModifier = arg.SearchHotKeyModifier;
            return new SetUserSettingsResponse { Result = SetUserSettingsResult.Successfully };
        }

        /// <summary>
        /// The mail box the server reads for the user; a password is only replaced when given (the
        /// client sends none for an unchanged one).
        /// </summary>
        public UpdateUserEmailSettingsResponse UpdateUserEmailSettings(UpdateUserEmailSettingsArg arg)
        {
            var user = Caller.User;
            var settings = arg.EmailSettings;
            if (settings != null && !settings.SetPassword && settings.EmailPassword == null && user.EmailSettings != null)
                settings.EmailPassword = user.EmailSettings.EmailPassword;
            user.EmailSettings = settings;
            return new UpdateUserEmailSettingsResponse { Result = UpdateUserEmailSettingsResult.Successfully };
        }

        /// <summary>
        /// Whether the user's mail server answers on its port; settings that pass are active.
        /// </summary>
        public CheckUserEmailSettingsResponse CheckUserEmailSettings(CheckUserEmailSettingsArg arg)
        {
            var settings = Caller.User.EmailSettings;
            if (settings == null || string.IsNullOrEmpty(settings.EmailServer))
                return new CheckUserEmailSettingsResponse { Result = CheckUserEmailSettingsResult.NoEmailSettingsFound };
            try
            {
                using (var client = new TcpClient())
                    client.Connect(settings.EmailServer, settings.EmailPort);
                settings.Active = true;
                // The client fetches the user again on this message (its check-error banner reads Active).
                _store.Notify(Me, Guid.Empty, Me, ItemMessageType.AdditionalPropertiesChanged);
                return new CheckUserEmailSettingsResponse { Result = CheckUserEmailSettingsResult.Successfully };
            }
            catch (SocketException)
            {
                return new CheckUserEmailSettingsResponse { Result = CheckUserEmailSettingsResult.ErrorConnectingToServer };
            }
        }

        public SetLanguageResponse SetLanguage(SetLanguageArg arg)
        {
            try
            {
                Caller.User.Language = CultureInfo.GetCultureInfo(arg.Language).Name;
                // The client fetches the user again on this message (and shows his new language).
                _store.Notify(Caller.User.Id, Guid.Empty, Caller.User.Id, ItemMessageType.AdditionalPropertiesChanged);
                return new SetLanguageResponse { Result = SetLanguageResult.Successfully };
            }
            catch (CultureNotFoundException)
            {
                return new SetLanguageResponse { Result = SetLanguageResult.InvalidLanguage };
            }
        }

        /// <summary>
        /// The stand-in runs no background jobs.
        /// </summary>
        public GetServerStateResponse GetServerState(GetServerStateArg arg)
        {
            return new GetServerStateResponse { Result = GetServerStateResult.Successfully };
        }

        public CreateWebLinkResponse CreateWebLink(CreateWebLinkArg arg)
        {
            return new CreateWebLinkResponse { Result = CreateWebLinkResult.WebLinksNotEnabled };
        }

        public GetWebLinksToContentResponse GetWebLinksToContent(GetWebLinksToContentArg arg)
        {
            return new GetWebLinksToContentResponse { Result = GetWebLinksToContentResult.WebLinksNotEnabled };
        }

        /// <summary>
        /// Without web links there is none to delete.
        /// </summary>
        public DeleteWebLinkResponse DeleteWebLink(DeleteWebLinkArg arg)
        {
            return new DeleteWebLinkResponse { Result = DeleteWebLinkResult.ErrorDeletingWebLink };
        }
    }
}
