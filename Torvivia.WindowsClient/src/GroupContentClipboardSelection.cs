/*
 * Represents a selection of items in a group's clipboard as a toolbox item, obtained per group
 * through Get. Its caption is a resource format chosen by ContentType and filled with
 * ContentCount. Its menu adds a Clipboard submenu with one entry. That entry removes this
 * selection's content ids from the same group's clipboard and then shows that clipboard in the
 * toolbox.
 */
using System;
using System.Collections.Generic;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
    sealed class GroupContentClipboardSelection : GroupContentCollection<GroupContentClipboardSelection>
    {
        static readonly Guid BaseId = new Guid("{C431459E-61DF-48BE-A771-F110CB38DA11}");

        GroupContentClipboardSelection(Guid groupId) :
            base(groupId, BaseId)
        {
        }

        public override string Name
        {
            // The resource key is built from ContentType, so each content type needs its own
            // MultiSelection entry. ContentCount is the only format argument.
            get { return string.Format(Resources.ResourceStrings.Get("MultiSelection." + ContentType), ContentCount); }
        }

        public override Images16 Image16()
        {
            return Images16.Selection;
        }

        public override Images32 Image32(bool withOverlay = false)
        {
            return Images32.Selection;
        }

        public override List<ContentMenuDef> Menus(ToolboxTab tab, IContentSource contentSource)
        {
            // An inactive group or an empty selection gives an empty menu, with no base entries
            // either.
            if (!Program.MainForm.IsActiveGroup(GroupId) || ContentCount <= 0)
                return new List<ContentMenuDef>();

            return base.Menus(tab, contentSource).Append(new ContentMenuDef("MenuItem.Clipboard", MenuImage.Clipboard,
                                                                            new ContentMenuDef("MenuItem.RemoveFromClipboard", MenuImage.ClipboardRemove, RemoveFromClipboard).WrapInArray()));
        }

        void RemoveFromClipboard(IToolboxItem item)
        {
            // Looks up the clipboard by this selection's own GroupId, so the removal only touches
            // that group's clipboard.
            var clipboard = GroupContentClipboard.Get(GroupId);
            // Removal runs before Show, so the clipboard brought up in the toolbox already lacks
            // these ids.
            clipboard.RemoveContents(GetContentIds());
            Program.MainForm.Toolbox.Show(clipboard);
        }

        internal static GroupContentClipboardSelection Get(Guid groupId)
        {
            return KeyedObjectSingletonManager<GroupContentClipboardSelection, Guid>.Get(groupId, id => new GroupContentClipboardSelection(id));
        }
    }
}
