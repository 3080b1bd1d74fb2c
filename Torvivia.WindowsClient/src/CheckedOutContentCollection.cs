/*
 * Represents a multi-selection of checked-out contents from one group as a single toolbox entry.
 * Each instance gets its own random id and a display name built from the number of contents. It
 * offers check-in and revert-checkout entries that act on all contents at once. After either
 * action runs, the instance is flagged invalid and its menu comes back empty from then on. The
 * menu is also empty while the group is not the active one in the main form.
 */
using JetBrains.Annotations;
using System;
using System.Collections.Generic;
using LorvoMex;
using GarleVia;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    [UsedImplicitly]
    internal sealed class CheckedOutContentCollection : IGroupItem
    {
        [NotNull] private readonly Guid _groupId;
        /// <summary>
        /// The revert action reads the GroupId of element 0, so the array must be non-empty and
        /// that element must implement IGroupItem, or the action throws.
        /// </summary>
        [NotNull] private readonly ITorviviaContent[] _contents;
        /// <summary>
        /// A new id is created per instance, so two collections over the same contents never share
        /// an Id. Equality is by reference as well.
        /// </summary>
        private readonly Guid _id = Guid.NewGuid();

        /// <summary>
        /// Set by either menu action and never reset, so an instance becomes unusable for menus
        /// after one action.
        /// </summary>
        private bool _notValid;

        internal CheckedOutContentCollection([NotNull] Guid groupId, [NotNull] ITorviviaContent[] contents)
        {
            _groupId = groupId;
            _contents = contents;
        }

        #region IToolboxItem Members

        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get
            {
                return this;
            }
        }

        Guid IIdItem.Id
        {
            get
            {
                return _id;
            }
        }

        string INamedItem.Name
        {
            get
            {
                // The resource key is "MultiSelection." followed by ContentType.Group, and the
                // count fills the format's first placeholder. For example, five contents insert 5
                // into that text.
                return string.Format(ResourceStrings.Get("MultiSelection." + ContentType.Group),
                                     _contents.Length);
            }
        }

        Images16 INamedItem.Image16()
        {
            return Images16.Selection;
        }

        Images32 INamedItem.Image32(bool withOverlay)
        {
            return Images32.Selection;
        }

        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            var mnuList = new List<ContentMenuDef>();
            // An empty list, not null, is returned, so callers simply show no entries.
            if (_notValid || !Program.MainForm.IsActiveGroup(_groupId))
            {
                // CheckIn würde Versionsstand befördern wegen falscher ID
                return mnuList;
            }
            mnuList.Add(new ContentMenuDef("MenuItem.CheckIn", MenuImage.ItemCheckIn, content =>
                                                                                          {
                                                                                              // Checks in every content in the array with one
                                                                                              // call.
                                                                                              PersonalDesktop.
                                                                                                  CheckIn(_contents);
                                                                                              // Set after the call returns, so an exception from
                                                                                              // CheckIn leaves the instance valid.
                                                                                              _notValid = true;
                                                                                          }
                                               ));
            mnuList.Add(new ContentMenuDef("MenuItem.RevertCheckOut", MenuImage.ItemCancelEdit, content =>
                                                                                                    {
                                                                                                        // Takes the group id from the first content rather
                                                                                                        // than from _groupId.
                                                                                                        PersonalDesktop.
                                                                                                            RevertCheckOut
                                                                                                            (_contents,
                                                                                                             ((IGroupItem)_contents[0
                                                                                                                ])
                                                                                                                .
                                                                                                                GroupId);
                                                                                                        // Same order as for check-in: the flag is set only
                                                                                                        // after RevertCheckOut returns.
                                                                                                        _notValid = true;
                                                                                                    }
                                               ));
            return mnuList;
        }

        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            // Only the same instance counts as equal, matching the per-instance _id.
            return ReferenceEquals(this, other);
        }
        #endregion IToolboxItem Members


        #region IGroupItem Members

        public ToolBoxItemType ToolBoxItemType
        {
            get
            {
                return ToolBoxItemType.CheckedOutContentCollection;
            }
        }

        /// <summary>
        /// ID der übergeordneten Gruppe, auf deren Desktop dieser Inhalt existiert bzw.
        /// wird
        /// <see cref="Guid.Empty"/>,
        /// falls dieses Element auf einem privaten Desktop platziert ist.
        /// </summary>
        public Guid GroupId
        {
            get
            {
                // Returns the group id given to the constructor, not one read from the contents.
                return _groupId;
            }
        }
        #endregion IGroupItem Members
    }
}
