/*
 * Represents the contents view of one group as a toolbox item and builds its context menus. Menus
 * returns an empty list unless the group is the active one in the main form. Editors get a "New"
 * submenu with file import, scanning and template entries. Every active group gets a view submenu
 * whose layout choices act as one radio group, followed by independent toggles. The item's id is
 * derived from the group id, so views of the same group share an identity.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed class GroupView : IGroupItem
	{
		#region Fields

		[NotNull]
		private static readonly byte[] BaseId = new Guid("{C68534EE-7E06-4AE5-9F55-C10518B41BB3}").ToByteArray();

		private readonly Guid _groupId;
		private readonly Guid _magnetId;
		private readonly Guid _id;

		#endregion

		#region .ctor

		internal GroupView(Guid groupId, Guid magnetId)
		{
			_groupId = groupId;
			_magnetId = magnetId;
			// The id is computed from the group id and a fixed constant. It is the same for every
			// view of one group, and EqualsForToolbox compares it.
			_id = _groupId.CombineXor(BaseId);
		}

		#endregion

		#region Properties

		#region IHasToolboxItem

		/// <summary>
		/// The view is its own toolbox item.
		/// </summary>
		IToolboxItem IHasToolboxItem.  ToolboxItem { get { return this; } }

		#endregion

		#region IIdItem

		Guid IIdItem.  Id { get { return _id; } }

		#endregion

		#region INamedItem

		#region Name

		/// <summary>
		/// Every group's contents item shows the same localized name.
		/// </summary>
		string INamedItem.  Name { get { return ResourceStrings.Get("GroupControl.Contents"); } }

		#endregion

		#region Image16

		Images16 INamedItem.  Image16() { return Images16.ContentView; }

		#endregion

		#region Image32

		/// <summary>
		/// withOverlay is ignored; the same image is returned either way.
		/// </summary>
		Images32 INamedItem.  Image32([NotNull] bool withOverlay) { return Images32.ContentView; }

		#endregion

		#endregion

		#region IToolboxItem

		List<ContentMenuDef> IToolboxItem.  Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			var list = new List<ContentMenuDef>();

			// No menus are offered for a group that is not the main form's active group.
			if (!Program.MainForm.IsActiveGroup(_groupId)) return list;

			#region Contents

			// Only editors of the group can import, scan or create content.
			if (Groups.Instance.IsEditor(_groupId))
			{
				var newMenu =
					new[]
                    {
						new ContentMenuDef("MenuItem.ImportFiles", MenuImage.NewImport, content =>
						{
							var ofd = new System.Windows.Forms.OpenFileDialog
											  {
												  CheckFileExists = true,
												  CheckPathExists = true,
												  Multiselect = true,
												  ValidateNames = true
											  };
							// Import happens only when the dialog is confirmed and at least one
							// file was chosen.
							if (ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK &&
								ofd.FileNames.HasValues())
								FileImporter.ImportFiles(ofd.FileNames, _groupId, _magnetId, true);
						}, null, true),
						new ContentMenuDef("MenuItem.ScanDocuments", MenuImage.Scanner, content =>
						{
							TorviviaGroup.Scan(_groupId);
						}, null, true)
					};

				List<ContentMenuDef> menus = new List<ContentMenuDef>(newMenu);
				// The group's template entries follow the import and scan entries. GroupId returns
				// _groupId.
				menus.AddRange(ContentTemplate.GetMenus(GroupId));
				list.Add(new ContentMenuDef("MenuItem.New", MenuImage.Add, menus.ToArray()));
			}

			#endregion

			#region View


			// One controller is shared by all layout entries so they behave as a radio group. Each
			// check lambda reads the group's saved view type, so the entry matching the current
			// setting appears checked.
			RadioCheckBoxControler radioCheckBoxControler = new RadioCheckBoxControler();
			var viewMenu = new List<ContentMenuDef>
                    {
						new ContentMenuDef("GroupControl.ViewMenu.DetailsPersonal", MenuImage.ViewDetailsPersonal, content =>	GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.PersonalDetails), () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.PersonalDetails, radioCheckBoxControler)
                    };
			// The design details layout is offered only to designers of the group.
			if (Groups.Instance.IsDesigner(_groupId))
				viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.Details", MenuImage.ViewDetails, content => GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.DesignDetails), () => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.DesignDetails, radioCheckBoxControler));
			
			// This entry opens the details editor and is not part of the radio group.
			viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.EditDetails", MenuImage.Empty, content=> GroupControl.EditDetailsView(_groupId), null, true));
					// Icon menu items
		    viewMenu.Add(new ContentMenuDef());
					viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.Icons", MenuImage.ViewIcons,
						content => GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.LargeIcon),
						() => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.LargeIcon,
						radioCheckBoxControler));
					viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.SmallPreview", MenuImage.ViewPreviewSmall,
						content => GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.SmallPreview),
						() => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.SmallPreview,
						radioCheckBoxControler));
					viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.MediumPreview", MenuImage.ViewPreviewMedium,
						content => GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.MediumPreview),
						() => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.MediumPreview,
						radioCheckBoxControler));
					viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.LargePreview", MenuImage.ViewPreviewLarge,
						content => GroupControl.SetGroupViewType(_groupId, TorviviaContentDataViewType.LargePreview),
						() => TorviviaClientSettings.GetGroupContentDataViewType(_groupId) == TorviviaContentDataViewType.LargePreview,
						radioCheckBoxControler));


					viewMenu.Add(new ContentMenuDef());
					// These toggles have no controller, so each checks on its own. This one is per
					// group.
					viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.ShowSubMagnetContents", MenuImage.Empty,	content => GroupControl.ToggleShowSubMagnetContents(_groupId), () => GroupControl.ShowsSubMagnetContents(_groupId)));
					// This setting and the next take no group id, so toggling them affects all
					// groups.
					viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.OpenContentWithPreview", MenuImage.Empty, content => TorviviaClientSettings.ToggleOpenContentWithPreview(), () => TorviviaClientSettings.OpenContentWithPreview));
					viewMenu.Add(new ContentMenuDef("GroupControl.ViewMenu.ShowWithAnnotations", MenuImage.Empty, content => TorviviaClientSettings.ToggleShowWithAnnotations(), () => TorviviaClientSettings.ShowWithAnnotations));

			list.Add(new ContentMenuDef("GroupControl.ViewMenu", MenuImage.Layout, viewMenu.ToArray()));

			#endregion

			return list;
		}

		/// <summary>
		/// Equality uses the id alone, so two GroupView instances for the same group match. Null
		/// never matches.
		/// </summary>
		bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
		{
			return other != null && other.Id == _id;
		}

		#endregion

		#endregion

		#region ToolBoxItemType

		public ToolBoxItemType ToolBoxItemType { get { return ToolBoxItemType.Group; } }

		#endregion

		public Guid GroupId
		{
			get { return _groupId; }
		}
	}
}
