// Stands in for the document-management server, which can't be had: sign-in, session and the
// user's own account.
using System;
using System.Linq;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class MainService
    {
        /// <summary>
        /// An instance that asked for its events within this time counts as active.
        /// </summary>
        private static readonly TimeSpan ActiveInstance = TimeSpan.FromMinutes(1);

        public GetAuthenticatedUserResponse GetAuthenticatedUser(GetAuthenticatedUserArg arg)
        {
            var account = Caller;
            if (account.InstanceId != Guid.Empty && account.InstanceId != arg.ClientInstanceId)
                return new GetAuthenticatedUserResponse { Result = GetAuthenticatedUserResult.LoggedOnAtOtherInstance, OtherInstance = new ClientInstance() };
            account.InstanceId = arg.ClientInstanceId;
            account.Seen[arg.ClientInstanceId] = DateTime.Now;
            if (account.User.UserState == UserState.LoggedOff)
                _store.SetUserState(account, UserState.Online);
            return new GetAuthenticatedUserResponse
            {
                Result = GetAuthenticatedUserResult.Successfully,
                User = account.User,
                Groups = arg.GetGroups ? Array(_store.GroupsOf(account.User.Id)) : null
            };
        }

        public GetLogonStatusResponse GetLogonStatus(GetLogonStatusArg arg)
        {
            var account = Caller;
            var other = account.InstanceId;
            if (other == Guid.Empty || other == arg.ClientInstanceId)
                return new GetLogonStatusResponse { Result = GetLogonStatusResult.LoggedOn, NotSynchronizedContents = new Guid[0] };
            var active = account.Seen.TryGetValue(other, out var seen) && DateTime.Now - seen < ActiveInstance;
            return new GetLogonStatusResponse
            {
                Result = active ? GetLogonStatusResult.OtherLoggedOnActive : GetLogonStatusResult.OtherLoggedOnInactive,
                NotSynchronizedContents = Array(_store.Docs.Values.Where(d => d.CheckedOutInstance == other && !d.Synchronized).Select(d => d.Content.Id))
            };
        }

        /// <summary>
        /// The other instance learns of the request with its next events; logged off immediately,
        /// it is signed out at once.
        /// </summary>
        public LogOffOtherInstanceResponse LogOffOtherInstance(LogOffOtherInstanceArg arg)
        {
            var account = Caller;
            if (account.InstanceId == Guid.Empty || account.InstanceId == arg.ClientInstanceId)
                return new LogOffOtherInstanceResponse { Result = LogOffOtherInstanceResult.NotNecessary };
            account.LogOffRequested = account.InstanceId;
            if (arg.Immediately)
                LogOff(account);
            return new LogOffOtherInstanceResponse { Result = LogOffOtherInstanceResult.Successfully };
        }

        public LogOffResponse LogOff(LogOffArg arg)
        {
            var account = Caller;
            if (account.InstanceId == arg.ClientInstanceId)
                LogOff(account);
            return new LogOffResponse { Result = LogOffResult.Successfully };
        }

        private void LogOff(Store.Account account)
        {
            account.InstanceId = Guid.Empty;
            account.Subscribed = GarleVia.TorviviaEventType.None;
            _store.SetUserState(account, UserState.LoggedOff);
        }

        public SetUserStateResponse SetUserState(SetUserStateArg arg)
        {
            _store.SetUserState(Caller, arg.State);
            return new SetUserStateResponse { Result = SetUserStateResult.Successfully };
        }

        /// <summary>
        /// The store's password rules (none unless set).
        /// </summary>
        public GetPasswordPolicyResponse GetPasswordPolicy(GetPasswordPolicyArg arg)
        {
            return new GetPasswordPolicyResponse { Result = GetPasswordPolicyResult.Successfully, PasswordPolicy = _store.PasswordPolicy };
        }

        /// <summary>
        /// A password the server made (registration, reset) has to be changed.
        /// </summary>
        public IsPasswordChangeNecessaryResponse IsPasswordChangeNecessary(IsPasswordChangeNecessaryArg arg)
        {
            var account = Caller;
            return new IsPasswordChangeNecessaryResponse
            {
                Result = account.PasswordGenerated && arg.Password == account.Password ? IsPasswordChangeNecessaryResult.PasswordGenerated : IsPasswordChangeNecessaryResult.No
            };
        }

        public SetPasswordResponse SetPassword(SetPasswordArg arg)
        {
            var account = Caller;
            if (arg.OldPassword != null && arg.OldPassword != account.Password || string.IsNullOrEmpty(arg.NewPassword))
                return new SetPasswordResponse { Result = SetPasswordResult.ErrorSettingPassword };
            var policy = _store.PasswordPolicy;
            var password = arg.NewPassword;
            if (password.Length < policy.PasswordLength || password.Count(char.IsUpper) < policy.UppercaseMinCount || password.Count(char.IsLower) < policy.LowercaseMinCount
                || password.Count(char.IsDigit) < policy.DigitMinCount || password.Count(c => !char.IsLetterOrDigit(c)) < policy.SpecialCharMinCount)
                return new SetPasswordResponse { Result = SetPasswordResult.NotMatchingPasswordPolicy };
            account.Password = arg.NewPassword;
            account.PasswordGenerated = false;
            return new SetPasswordResponse { Result = SetPasswordResult.Successfully };
        }

        /// <summary>
        /// Removes the caller's contents whose file never arrived (created, but no stream added).
        /// </summary>
        public RemoveContentsWithMissingFileResponse RemoveContentsWithMissingFile(RemoveContentsWithMissingFileArg arg)
        {
            var me = Me;
            foreach (var doc in _store.Docs.Values.Where(d => d.Files.Count == 0 && d.NewFile == Guid.Empty && d.Content.CreatorId == me).ToList())
                _store.Delete(doc);
            return new RemoveContentsWithMissingFileResponse { Result = RemoveContentsWithMissingFileResult.Successfully };
        }

        public SetDocumentsSyncStateResponse SetDocumentsSyncState(SetDocumentsSyncStateArg arg)
        {
            var me = Me;
            var notChanged = (arg.DocumentsSyncState ?? new SyncState[0]).Where(s =>
            {
                if (!_store.Docs.TryGetValue(s.ContentId, out var doc) || doc.Content.CheckedOutById != me)
                    return true;
                doc.Synchronized = s.Synchronized;
                return false;
            }).Select(s => s.ContentId).ToArray();
            return new SetDocumentsSyncStateResponse
            {
                Result = notChanged.Length == 0 ? SetDocumentsSyncStateResult.Successfully : SetDocumentsSyncStateResult.PartialSuccessfully,
                NotChanged = notChanged
            };
        }

        // The client never calls these.
        public HasLogOffRequestResponse HasLogOffRequest(HasLogOffRequestArg arg) => throw Store.NotOffered();
        public RegisterUserDeviceResponse RegisterUserDevice(RegisterUserDeviceArg arg) => throw Store.NotOffered();
        public DeregisterUserDeviceResponse DeregisterUserDevice(DeregisterUserDeviceArg arg) => throw Store.NotOffered();
    }
}
