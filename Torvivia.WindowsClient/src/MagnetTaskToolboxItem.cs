using System;
using System.Collections.Generic;
using GarleVia;
using ZALVITRO.Utilities;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Sidebar task for one filing rule, identified by the rule's id.
    /// </summary>
    public sealed class MagnetTaskToolboxItem : IToolboxItem
    {
        [NotNull]
        private static readonly byte[] TaskIdBytes = new byte[]
        {
            150, 154, 218, 140, 105, 106, 149, 64, 188, 255, 166, 143, 169, 2, 235, 147
        };

        [NotNull]
        private readonly Guid _id;
        [NotNull]
        private readonly ContentId _magnetId;

        internal MagnetTaskToolboxItem(Guid magnetId)
        {
            // The item id is derived from the rule id with a fixed mask, so it differs from the
            // rule's own id but stays stable for the same rule.
            _id = magnetId.CombineXor(TaskIdBytes);
            _magnetId = magnetId.ToMagnetId();
        }

        /// <summary> The id of the MagnetTask. </summary>
        Guid IIdItem.Id
        {
            get { return _id; }
        }

        /// <summary> The name of the MagnetTask. </summary>
        string INamedItem.Name
        {
            get { return Cache.Names.Get(_magnetId); }
        }

        /// <summary> The image of the MagnetTask if it is showed as a tab. </summary>
        /// <returns> The image. </returns>
        Images16 INamedItem.Image16()
        {
            return Cache.Icons.Get16(_magnetId, Images16.Magnet);
        }

        /// <summary> The image of the MagnetTask if it is showed as a Group tile. </summary>
        /// <returns> The image. </returns>
        Images32 INamedItem.Image32(bool withOverlay)
        {
            return Cache.Icons.Get32(_magnetId, Images32.Magnet);
        }

        /// <summary> The toolbox item to use in the toolbox. </summary>
        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get { return this; }
        }

        /// <summary> The list of the menus of the MagnetTask. </summary>
        /// <param name="tab"> The tab where the MagnetTask is located. </param>
        /// <param name="contentSource"> The ContentControl which is showed. </param>
        /// <returns> The list of the menus. </returns>
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            // The owning group is looked up from the cache on each call rather than stored, so the
            // menus follow the current group.
            var groupId = Cache.GroupId.ValueOrDefault(_magnetId.Id);
            var res = new List<ContentMenuDef>(3)
            {
                new ContentMenuDef("GroupControl.Switch", MenuImage.Switch, ShowMagnetInGroup, null, true),
                new ContentMenuDef("GroupControl.ViewMenu", MenuImage.Layout,
                    TorviviaMagnet.GetViewMenus(groupId).ToArray())
            };
            // The send-to menu is added only for admins of the owning group.
            if (Groups.Instance.IsAdmin(groupId))
                res.Add(TorviviaMagnet.GetSendToMenu(_magnetId, groupId));
            
            return res;
        }

        private void ShowMagnetInGroup(IToolboxItem dummy = null)
        {
            var groupId = Cache.GroupId.ValueOrDefault(_magnetId.Id);
            GroupControl.ShowGroupWithMagnet(groupId, _magnetId.Id);
        }

        /// <summary> Determines whether the two toolbox items is equals. </summary>
        /// <param name="other"> The other toolbox item. </param>
        /// <returns> If they are equals then returns true; otherwise, returns false. </returns>
        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            var c = other as MagnetTaskToolboxItem;
            // Two items are equal when they point at the same rule, even if they are different
            // instances.
            return c != null && c._magnetId.Id.Equals(_magnetId.Id);
        }

        /// <summary> The toolbox item type of the MagnetTask. </summary>
        ToolBoxItemType IToolboxItem.ToolBoxItemType
        {
            get { return ToolBoxItemType.MagnetTask; }
        }
    }
}
