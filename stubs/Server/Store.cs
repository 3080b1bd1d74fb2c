// Stands in for the document-management server, which can't be had: the server's state, kept in
// memory only: the users of the settings file and those registered later, and all that the
// clients create. Every service call runs under the store's lock.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.ServerStandIn
{
    internal sealed partial class Store
    {
        internal sealed class Account
        {
            internal TorviviaUser User;
            internal string Password;
            /// <summary>The client instance signed in with this account; empty when logged off.</summary>
            internal Guid InstanceId;
            internal bool PasswordGenerated;
            /// <summary>The instance asked to log off by another instance of the same user.</summary>
            internal Guid LogOffRequested;
            /// <summary>When each client instance of the user last asked for its events.</summary>
            internal readonly Dictionary<Guid, DateTime> Seen = new Dictionary<Guid, DateTime>();
            internal TorviviaEventType Subscribed;
            internal readonly List<TorviviaMessage> Events = new List<TorviviaMessage>();
            internal readonly Dictionary<Guid, UserState> UserStates = new Dictionary<Guid, UserState>();
            internal readonly HashSet<Guid> Favorites = new HashSet<Guid>();
            /// <summary>The contents the user's last search found, in their order.</summary>
            internal List<Guid> SearchResult = new List<Guid>();
            /// <summary>The last search result of each group searched on its own (a group's click finder list).</summary>
            internal readonly Dictionary<Guid, List<Guid>> GroupSearchResults = new Dictionary<Guid, List<Guid>>();
            internal MessageFilters[] MessageFilters;
            internal HotKey? SearchHotKey;
            internal HotKeyModifier? SearchHotKeyModifier;
        }

        /// <summary>Every service operation runs under this lock (see Serialized).</summary>
        internal readonly object Sync = new object();
        internal readonly List<Account> Accounts = new List<Account>();
        /// <summary>The rules a new password must meet.</summary>
        internal PasswordPolicy PasswordPolicy = new PasswordPolicy();
        /// <summary>Names of users, groups, contents, magnets and stamps.</summary>
        internal readonly Dictionary<Guid, string> Names = new Dictionary<Guid, string>();

        /// <summary>The client version the server offers (TorviviaServiceInfo); null: none.</summary>
        internal ProductVersion AvailableClientVersion;

        internal Store(ServerSettings settings)
        {
            AddDefaultDefinitions();
            var version = string.IsNullOrEmpty(settings.ClientVersion) ? null : Array.ConvertAll(settings.ClientVersion.Split('.'), int.Parse);
            if (version != null)
                AvailableClientVersion = new ProductVersion { Major = version[0], Minor = version[1], Build = version[2] };
            foreach (var user in settings.Users)
            {
                var account = AddAccount(user.Name, user.Password, user.DisplayName, user.Language);
                if (!string.IsNullOrEmpty(user.MailSettings))
                    account.User.EmailSettings = new EmailSettings { EmailSettingsType = (EmailSettingsType)Enum.Parse(typeof(EmailSettingsType), user.MailSettings) };
            }
        }

        internal Account AddAccount(string userName, string password, string displayName, string language)
        {
            var account = new Account
            {
                Password = password,
                User = new TorviviaUser
                {
                    Id = Guid.NewGuid(),
                    UserName = userName.Trim().ToLowerInvariant(),
                    Language = string.IsNullOrEmpty(language) ? "en" : language,
                    UserState = UserState.LoggedOff,
                    VisibilityStatus = VisibilityStatus.Normal,
                    CreateDate = DateTime.Now,
                    ChangeDate = DateTime.Now
                }
            };
            account.User.CreatorId = account.User.Id;
            Init(account.User);
            Names[account.User.Id] = string.IsNullOrEmpty(displayName) ? userName : displayName;
            lock (Sync)
                Accounts.Add(account);
            return account;
        }

        internal Account FindAccount(string userName)
        {
            lock (Sync)
                return Accounts.Find(a => string.Equals(a.User.UserName, userName?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        internal Account FindAccount(Guid userId)
        {
            lock (Sync)
                return Accounts.Find(a => a.User.Id == userId);
        }

        /// <summary>
        /// The account of the user name and password, null when the user is unknown or the password
        /// is wrong.
        /// </summary>
        internal Account SignIn(string userName, string password)
        {
            var account = FindAccount(userName);
            return account != null && account.Password == password ? account : null;
        }

        /// <summary>
        /// A new password for a registration or a password reset. The stand-in sends no e-mail; it
        /// writes the password to its console instead.
        /// </summary>
        internal static FaultException NotOffered()
        {
            return new FaultException("The server stand-in does not offer this operation.");
        }

        internal static string NewPassword(string userName)
        {
            var password = Guid.NewGuid().ToString("N").Substring(0, 10);
            Console.WriteLine("password of " + userName + ": " + password);
            return password;
        }
    }
}
