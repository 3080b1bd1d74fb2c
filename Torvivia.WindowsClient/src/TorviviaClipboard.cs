/*
 * Holds a single clipboard of IClipboardItem objects that all share one group ID and one item
 * type, and shows that clipboard as a toolbox entry with a fixed ID, caption and images. Adding an
 * item of another group or type replaces the whole content. ItemsChanged is raised after each
 * accepted add. Info builds a localized summary of the item count from a snapshot taken under the
 * lock.
 */
using System;
using System.Collections.Generic;
using LorvoMex;
using GarleVia;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    sealed class TorviviaClipboard : IToolboxItem
    {
        /// <summary>
        /// The single instance is created in the static constructor, since the constructor is
        /// private.
        /// </summary>
        private static readonly TorviviaClipboard Instance;
        private static readonly Guid TorviviaClipboardId;

        /// <summary>
        /// Guards _items, _groupId and _itemType together so they always describe the same set.
        /// </summary>
        private readonly object _sync = new object();
        private readonly List<IClipboardItem> _items = new List<IClipboardItem>();
        /// <summary>
        /// Starts as the empty Guid and the default item type, so a first item with exactly those
        /// values is added without clearing.
        /// </summary>
        private Guid _groupId;
        private ClipboardItemType _itemType;

        #region constructor

        private TorviviaClipboard()
        {
        }

        static TorviviaClipboard()
        {
            TorviviaClipboardId = new Guid("{0B41A0E7-F53B-44DE-885A-415E7E7120D8}");

            Instance = new TorviviaClipboard();
        }

        #endregion

        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get { return this; }
        }

        Guid IIdItem.Id
        {
            get { return TorviviaClipboardId; }
        }

        string INamedItem.Name
        {
            get
            {
                return ResourceStrings.Get("Clipboard.Caption");
            }
        }
        Images16 INamedItem.Image16()
        {
            return Images16.Clipboard;
        }
        Images32 INamedItem.Image32(bool withOverlay)
        {
            return Images32.Clipboard;
        }
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            // A new empty list is returned on each call, so the clipboard offers no menus.
            var miList = new List<ContentMenuDef>();

            return miList;
        }
        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            // Equal for the toolbox only to this same instance.
            return ReferenceEquals(this, other);
        }
        ToolBoxItemType IToolboxItem.ToolBoxItemType
        {
            get { return ToolBoxItemType.Clipboard; }
        }

        public event EventHandler ItemsChanged;

        internal void Add([NotNull] IClipboardItem item)
        {
            if (item == null)
                throw new ArgumentNullException("item");
            var groupId = item.ClipboardGroupId;
            var itemType = item.ClipboardItemType;

            // NeedsGroupId returns a nullable flag. It throws when the flag is true and the item
            // has an empty group ID, or when it is false and a group ID is set; null skips the
            // check.
            var nullable = itemType.NeedsGroupId();
            if (nullable != null && nullable.Value == groupId.IsEmpty())
            {
                throw new ArgumentException();
            }

            lock (_sync)
            {
                // A different group or type empties the clipboard first. Clear takes _sync again,
                // which works because lock can be re-entered on the same thread.
                if (item.ClipboardGroupId != _groupId || item.ClipboardItemType != _itemType)
                {
                    Clear();
                    _groupId = item.ClipboardGroupId;
                    _itemType = item.ClipboardItemType;
                }
                else
                {
                    // An item already present, as judged by Contains, is ignored, and ItemsChanged
                    // is not raised.
                    if (_items.Contains(item))
                        return;
                }
                _items.Add(item);
            }

            // The event is raised outside the lock, so handlers that read Info do not run while
            // the lock is held.
            ItemsChanged.InvokeEvent(this);
        }
        private void Clear()
        {
            lock (_sync)
            {
                _items.Clear();
            }
        }

        [NotNull]
        internal string Info
        {
            get
            {
                int itemCount;
                Guid groupId;
                ClipboardItemType itemType;
                lock (_sync)
                {
                    itemCount = _items.Count;
                    groupId = _groupId;
                    itemType = _itemType;
                }
                if (itemCount == 0)
                {
                    return string.Empty;
                }
                // The resource key ends with the item type's enum name. A clipboard bound to a
                // group uses the group key and also passes that group's name from Cache.Names;
                // otherwise the global key with the count alone is used.
                if (!(groupId).IsEmpty())
                {
                    return string.Format(ResourceStrings.Get("Clipboard.GroupItemCount." + itemType), itemCount,
                        Cache.Names.Get(groupId.ToGroupId(), null, "Name.System"));
                }
                return string.Format(ResourceStrings.Get("Clipboard.GlobalItemCount." + itemType), itemCount);
            }
        }
    }
}
