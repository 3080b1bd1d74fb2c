/*
 * Represents a group's clipboard as a toolbox item with a fixed caption and icons. Other code gets
 * an instance for a group id through Get. Its menu returns the base menus plus a clear action, but
 * only while that group is active and the clipboard holds content.
 */
using System;
using System.Collections.Generic;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
    sealed class GroupContentClipboard : GroupContentCollection<GroupContentClipboard>
    {
        static readonly Guid BaseId = new Guid("{CF388361-DB76-43D3-BACD-45ADEBEC1040}");

        /// <summary>
        /// The constructor is private, so outside this class Get is the only way to obtain an
        /// instance.
        /// </summary>
        GroupContentClipboard(Guid groupId) :
            base(groupId, BaseId)
        {
        }

        public override string Name
        {
            get { return Resources.ResourceStrings.Get("Clipboard.Caption"); }
        }

        public override Images16 Image16()
        {
            return Images16.Clipboard;
        }

        public override Images32 Image32(bool withOverlay = false)
        {
            return Images32.Clipboard;
        }

        public override List<ContentMenuDef> Menus(ToolboxTab tab, IContentSource contentSource)
        {
            // An inactive group or an empty clipboard returns an empty menu, which leaves out the
            // base entries as well.
            if (!Program.MainForm.IsActiveGroup(GroupId) || ContentCount <= 0)
                return new List<ContentMenuDef>();

            // The clear entry comes after the base entries and calls ClearContents on this same
            // instance.
            return base.Menus(tab, contentSource).Append(new ContentMenuDef("MenuItem.ClearClipboard", MenuImage.ClipboardRemove,
                                                                            c => ClearContents()));
        }

        internal static GroupContentClipboard Get(Guid groupId)
        {
            return KeyedObjectSingletonManager<GroupContentClipboard, Guid>.Get(groupId, id => new GroupContentClipboard(id));
        }
    }
}
