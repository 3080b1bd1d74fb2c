/*
 * Represents, for one group, the toolbox entry for content not assigned in that group. Its id is
 * derived once from the group id and a fixed base. It has a fixed caption and icons and never has
 * menu entries. Toolbox equality depends only on the group id.
 */
using System;
using System.Collections.Generic;
using LanbeVo;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
	public sealed class NotAssignedContentOfGroup : IGroupItem
	{
		/// <summary>
		/// Kept as a byte array, the form passed to CombineXor in the constructor.
		/// </summary>
		static readonly byte[] BaseId = new Guid("{C15B2037-0CAB-4F07-926E-3784035F2CE5}").ToByteArray();
		readonly Guid _groupId;
		readonly Guid _id;

		internal NotAssignedContentOfGroup(Guid groupId)
		{
			_groupId = groupId;
			// The id is worked out once here; later reads of Id return the stored value.
			_id = groupId.CombineXor(BaseId);
		}

		IToolboxItem IHasToolboxItem.ToolboxItem
		{
			get { return this; }
		}

		Guid IIdItem.Id
		{
			get { return _id; }
		}

		string INamedItem.Name
		{
			get
			{
				return Resources.ResourceStrings.Get("GroupControl.NotAssignedContent");
			}
		}

		Images16 INamedItem.Image16()
		{
			return Images16.WithoutMagnet;
		}

		Images32 INamedItem.Image32(bool withOverlay)
		{
			return Images32.WithoutMagnet;
		}

		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			// Returns a new empty list on every call, so callers can add to it without affecting
			// other calls.
			return new List<ContentMenuDef>();
		}

		bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
		{
			// Equal to any entry for the same group, so two entries created for the same group
			// match each other.
			var otherEntry = other as NotAssignedContentOfGroup;
			return otherEntry != null && otherEntry._groupId == _groupId;
		}

		public ToolBoxItemType ToolBoxItemType
		{
			get { return ToolBoxItemType.NotAssignedContentOfGroup; }
		}

		public Guid GroupId
		{
			get { return _groupId; }
		}
	}
}
