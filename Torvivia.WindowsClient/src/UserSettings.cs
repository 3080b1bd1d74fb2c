/*
 * Caches the user's settings from the service in static state. The search hot key and its modifier
 * load lazily on first read. Message filters are stored per group and merged over the global entry
 * held under Guid.Empty. GetUserSettings is the only loader, and every read that finds a value
 * still missing calls it again. Changes go back to the service through SaveUserSettings or through
 * the MessageFiltersGroup setter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ZALVITRO.Utilities;
using Torvivia.ClientExceptions;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Shared = GarleVia;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient {
    internal static class UserSettings {
        /// <summary>
        /// Records the groups whose filters have been requested, so that GetMessageFilters does not
        /// reload for them on every call.
        /// </summary>
        private static readonly SortedList<Guid, bool> MessageFiltersLoaded = new SortedList<Guid, bool>(GuidComparer.Instance);

        /// <summary>
        /// Filters as returned by the service, keyed by group id. Guid.Empty holds the global
        /// filters.
        /// </summary>
        private static readonly SortedList<Guid, MessageFilters> MessageFiltersCache = new SortedList<Guid,MessageFilters>(GuidComparer.Instance);

        /// <summary>
        /// The fixed filter set that each MessageFiltersGroup choice stands for. The setter uses it
        /// to compute what to send.
        /// </summary>
        private static readonly Dictionary<MessageFiltersGroup, MessageFilters> FilterGroups = new Dictionary<MessageFiltersGroup, MessageFilters> {
            {MessageFiltersGroup.All, MessageFilters.Default},
            {MessageFiltersGroup.Important, MessageFilters.Important},
            {MessageFiltersGroup.UserMessages, Shared.MessageFilters.UserMessages}
        };

        /// <summary>
        /// Null means not yet loaded, which makes the getter call the service.
        /// </summary>
        private static HotKey? _searchHotKey;

        private static HotKeyModifier? _searchHotKeyModifier;

        /// <summary>
        /// True, if the search hot key is installed. False, otherwise.
        /// </summary>
        public static bool SearchHotKeyInstalled = false;

        internal static HotKey SearchHotKey {
            get {
                // If loading fails, the field stays null, so the next read tries the service
                // again.
                if (!_searchHotKey.HasValue) {
                    GetUserSettings();
                }

                // Falls back to A when the service gave nothing usable.
                return _searchHotKey ?? HotKey.A;
            }

            set {
                _searchHotKey = value;
                // Marks the key as chosen in this session, so SearchHotKeyValue shows it even when
                // SearchHotKeyInstalled is false.
                _searchHotKeySet = true;
            }
        }

        internal static HotKeyModifier SearchHotKeyModifier {
            get {
                if (!_searchHotKeyModifier.HasValue) {
                    GetUserSettings();
                }

                // The default modifier is Alt plus Control.
                return _searchHotKeyModifier ?? (HotKeyModifier.Alt | HotKeyModifier.Control);
            }
            set {
                _searchHotKeyModifier = value;
            }
        }

        internal static string SearchHotKeyValue {
            get {
                // Empty while no hot key is installed and none has been set this session.
                if (!SearchHotKeyInstalled && !_searchHotKeySet) {
                    return string.Empty;
                }

                var modifier = SearchHotKeyModifier;
                // The text is built as the modifiers in the order Alt, Control (a localized label)
                // and Shift, followed by the key. For example, Alt|Control with key A gives
                // "Alt+<label>+A".
                var result = new StringBuilder(22);

                if ((modifier & HotKeyModifier.Alt) != 0) {
                    result.Append("Alt+");
                }

                if ((modifier & HotKeyModifier.Control) != 0) {
                    result.Append(Resources.ResourceStrings.Get("InputDialog.ControlKeyModifierLabel")).Append('+');
                }

                if ((modifier & HotKeyModifier.Shift) != 0) {
                    result.Append("Shift+");
                }

                var key = SearchHotKey;

                // Digit keys drop their first character, so D5 is shown as "5". Every other key
                // uses its full enum name.
                result.Append(key.ToString().Substring(key >= HotKey.D0 && key <= HotKey.D9 ? 1 : 0));

                return result.ToString();
            }
        }

        /// <summary>
        /// Set only by the SearchHotKey setter.
        /// </summary>
        private static bool _searchHotKeySet;

        internal static bool SaveUserSettings() {
            // Reading both properties here can itself trigger a load if they were never read
            // before.
            var response = ServiceClient.TorviviaServiceClient.SetUserSettings(new SetUserSettingsArg {SearchHotKey = SearchHotKey, SearchHotKeyModifier = SearchHotKeyModifier});

            return response.Result == SetUserSettingsResult.Successfully;
        }

        /// <summary>
        /// Returns false and reports through a TorviviaClientException if the call fails. On
        /// success it overwrites both hot-key fields, including values set but not yet saved, and
        /// stores every returned filter set by group.
        /// </summary>
        private static bool GetUserSettings() {
            var response = ServiceClient.TorviviaServiceClient.GetUserSettings(new GetUserSettingsArg());

            if (response.Result != GetUserSettingsResult.Successfully) {
                new TorviviaClientException("Error getting user settings: " + response.Result, true);
                return false;
            }

            _searchHotKey = response.SearchHotKey;
            _searchHotKeyModifier = response.SearchHotKeyModifier;

            if (response.MessageFilters.HasValues()) {
                foreach (var messageFilters in response.MessageFilters) {
                    MessageFiltersLoaded[messageFilters.GroupId] = true;
                    MessageFiltersCache[messageFilters.GroupId] = messageFilters;
                }
            }

            return true;
        }

        /// <summary>
        /// Calling without an argument gives the global filters. With a group id, that group's
        /// cached filters are merged over the global ones.
        /// </summary>
        private static MessageFilters GetMessageFilters(Guid groupId = default(Guid)) {
            // A group is marked as loaded only when the reload succeeded, so a failed load is
            // retried on the next call.
            if (!MessageFiltersLoaded.ContainsKey(groupId) && GetUserSettings()) {
                MessageFiltersLoaded[groupId] = true;
            }

            MessageFilters messageFilters;

            // The global entry, if present, has its inherited values filled from
            // MessageFilters.Default. Otherwise Default is used as it is.
            if (!MessageFiltersCache.TryGetValue(Guid.Empty, out messageFilters)) {
                messageFilters = Shared.MessageFilters.Default;
            } else {
                messageFilters = messageFilters.ReplaceInherited(Shared.MessageFilters.Default);
            }

            // A group without its own entry gets the global result unchanged.
            if (!groupId.IsEmpty() && MessageFiltersCache.ContainsKey(groupId)) {
                var groupFilters = MessageFiltersCache[groupId];

                return groupFilters.ReplaceInherited(messageFilters);
            }

            return messageFilters;
        }

        internal static bool MessageAppliesFilter(ItemMessageType messageType, MessageFilter filter, Guid groupId = default(Guid)) {
            var filters = GetMessageFilters(groupId);

            // Treats the filter as a flag set, so the message applies when any bit it shares with
            // the stored value for this type is set.
            return (filters.Filters[messageType] & filter) != 0;
        }

        internal static MessageFiltersGroup MessageFiltersGroup {
            get {
                var filters = GetMessageFilters();

                // The checks run in order. Filters that hide user messages count as UserMessages
                // first, filters that hide important messages count as Important next, and
                // anything else counts as All.
                if (filters.Filters[ItemMessageType.UserMessage] == MessageFilter.None) {
                    return MessageFiltersGroup.UserMessages;
                }

                if (filters.Filters[ItemMessageType.ImportantMessage] == MessageFilter.None) {
                    return MessageFiltersGroup.Important;
                }

                return MessageFiltersGroup.All;
            }
            set {
                var oldValue = MessageFiltersGroup;

                // Choosing the group already in effect sends nothing.
                if (value == oldValue) {
                    return;
                }

                var newFilterGroup = FilterGroups[value];
                // Only the entries that differ between the target group's filters and the current
                // global filters are sent.
                var difference = MessageFilters.GetDifference(newFilterGroup.Filters, GetMessageFilters().Filters);
                var request = ServiceClient.TorviviaServiceClient.SetMessageFilters(new SetMessageFiltersArg { MessageFilters = new[] { new MessageFilters { Filters = difference } } });

                // The cache takes the new global filters only when the service reports success.
                if (request.Result == SetMessageFiltersResult.Successfully) {
                    MessageFiltersCache[Guid.Empty] = newFilterGroup;
                }

                // The message list and counts are refreshed whether or not the save succeeded.
                Program.MainForm.UpdateMessages();
                MessageGroup.ReCount();
            }
        }
    }
}
