using System;
using System.Collections.Generic;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public interface IMessageBase
    {
        /// <summary>
        /// Value is shown in the UI, so it must be localized.
        /// </summary>
        [LocalizationRequired]
        String Title { get; }

        [LocalizationRequired]
        String ItemTitle { get; }

        MessageBaseType BaseType { get; }

        Boolean HasElements { get; }

        IEnumerable<IMessageBase> Elements { get; }

        /// <summary>
        /// Finds an item that represents the same target in the same group.
        /// </summary>
        IMessageBase GetResemblingItem(Guid targetId, Guid groupId);

        /// <summary>
        /// Return null, when a message has no parent
        /// </summary>
        MessageGroup Parent { get; set; }

        /// <summary>
        /// MessageGroup, return min-date for sort or ClientDataManager.MinUtcDate
        /// if, no date is avaible
        /// Gets the date.
        /// </summary>
        DateTime Date { get; }

        List<TorviviaMessage> NewMessages { get; }

        /// <summary>
        /// save persists the read state; recursive also marks all child elements.
        /// </summary>
        void MarkAsRead(Boolean save, Boolean recursive);

        /// <summary>
        /// parentImage lets the item take its parent's icon into account.
        /// </summary>
        Images16 ItemImage16(Images16 parentImage = null);

        Images16 ActionImage16 { get; }

        void ShowTargetInToolbox();

        void ShowItemInToolbox();

        Boolean Resembles(IMessageBase item);

        event Action<IMessageBase> MarkedAsRead;

        Guid GroupId { get; }

        Boolean OldestMessageLoaded { get; }

        /// <summary>
        /// Returns the number of messages loaded.
        /// </summary>
        int ReloadOlderMessages();

        Int64 OldestMessageNo { get; }

        Boolean ShouldReload { get; }

        /// <summary>
        /// Counts this item together with all of its descendants.
        /// </summary>
        int CountRecursive { get; }

        int CountVisibleNotPerceivedRecursive { get; }

        // Message can be invisible because of message filter settings
        Boolean Visible { get; }
    }
}
