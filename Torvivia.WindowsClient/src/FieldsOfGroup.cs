using System;
using System.Collections.Generic;
using JetBrains.ReSharper.Annotations;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient {
    /// <summary>
    /// Toolbox item of a group's "Fields" node: the field (property) definitions of the group. Its
    /// menu lets designers of the active group add a field group.
    /// </summary>
    public sealed class FieldsOfGroup : IGroupItem {
        private readonly Guid _groupId;
        private readonly Guid _id;

        /// <summary>
        /// Fixed base for this class's id, distinct from the bases of the other group entries.
        /// </summary>
        private static readonly Byte[] BaseId = new Guid("{5B2E61D4-0F7A-4C3B-8E52-93A1D6C0F4B7}").ToByteArray();

        internal FieldsOfGroup(Guid groupId) {
            _groupId = groupId;
            _id = groupId.CombineXor(BaseId);
        }

        IToolboxItem IHasToolboxItem.ToolboxItem { get { return this; } }

        Guid IIdItem.Id { get { return _id; } }

        String INamedItem.Name { get { return ResourceStrings.Get("GroupControl.Fields"); } }

        Images16 INamedItem.Image16() {
            return Images16.Properties;
        }

        Images32 INamedItem.Image32(Boolean withOverlay) {
            return Images32.Properties;
        }

        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource) {
            var menus = new List<ContentMenuDef>();
            if (!Program.MainForm.IsActiveGroup(_groupId)) {
                return menus;
            }
            // Only designers may add field groups; others see an empty menu.
            if (Groups.Instance.IsDesigner(_groupId)) {
                menus.Add(new ContentMenuDef("MenuItem.AddFieldGroup", MenuImage.Add,
                    content => PropGroup.AddOrEditPropGroup(new PropertyGroup(_groupId)), null, true));
            }
            return menus;
        }

        Boolean IToolboxItem.EqualsForToolbox(IToolboxItem other) {
            return ReferenceEquals(this, other);
        }

        public ToolBoxItemType ToolBoxItemType { get { return ToolBoxItemType.FieldOfGroup; } }

        public Guid GroupId { get { return _groupId; } }
    }
}
