/*
 * Represents the content view of a search as a toolbox item bound to one SearchControl. The id
 * comes from the control's group id combined with a fixed base. The menu switches the control's
 * data view type, opens the details-view editor, or exports the control's current content ids
 * together with its branch columns. Equality is by reference, so each instance matches only
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Controls = LanbeVo;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
	public sealed class SearchResultView : IToolboxItem
	{
		/// <summary>
		/// Kept as bytes, the form CombineXor takes. It is combined with the control's GroupId
		/// once, in the constructor.
		/// </summary>
		static readonly byte[] BaseId = new Guid("{C15362FF-A501-43D2-AD29-C058243AB0A7}").ToByteArray();
		/// <summary>
		/// Every menu action reads or changes this control, so the view stays tied to the control
		/// it was built for.
		/// </summary>
		readonly SearchControl _searchControl;

		readonly Guid _id;

		internal SearchResultView(SearchControl searchDlg)
		{
			_searchControl = searchDlg;
			_id = searchDlg.GroupId.CombineXor(BaseId);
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
				return Resources.ResourceStrings.Get("SearchTabDialog.Contents");
			}
		}

		Images16 INamedItem.Image16()
		{
			return Images16.ContentView;
		}

		Images32 INamedItem.Image32(bool withOverlay)
		{
			return Images32.ContentView;
		}

		List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
		{
			// One controller per call, shared only by the five view-type entries. The edit entry
			// and the parameterless entry are not passed it.
			RadioCheckBoxControler dataViewControler = new RadioCheckBoxControler();

			// Each view entry sets _searchControl.ViewType to its own value and reports checked
			// when ViewType equals that value. Export is nested under the SendTo entry.
			List<ContentMenuDef> menuList = new List<ContentMenuDef>
			{
				new ContentMenuDef("SearchTabDialog.ViewMenu", MenuImage.Layout, new[]
				{
					new ContentMenuDef("GroupControl.ViewMenu.DetailsPersonal",
					                   MenuImage.ViewDetailsPersonal,
					                   content => _searchControl.ViewType = Controls.DataViewType.Details,
					                   () => _searchControl.ViewType == Controls.DataViewType.Details, dataViewControler),
					new ContentMenuDef("GroupControl.ViewMenu.EditDetails", MenuImage.Empty, content => _searchControl.EditDetailsView()),
					new ContentMenuDef(),
					new ContentMenuDef("GroupControl.ViewMenu.Icons", MenuImage.ViewIcons,
					                   content => _searchControl.ViewType = Controls.DataViewType.LargeIcon,
					                   () => _searchControl.ViewType == Controls.DataViewType.LargeIcon, dataViewControler),
					new ContentMenuDef("GroupControl.ViewMenu.SmallPreview", MenuImage.ViewPreviewSmall,
					                   content => _searchControl.ViewType = Controls.DataViewType.SmallPreview,
					                   () => _searchControl.ViewType == Controls.DataViewType.SmallPreview, dataViewControler),
					new ContentMenuDef("GroupControl.ViewMenu.MediumPreview", MenuImage.ViewPreviewMedium,
					                   content => _searchControl.ViewType = Controls.DataViewType.MediumPreview,
					                   () => _searchControl.ViewType == Controls.DataViewType.MediumPreview, dataViewControler),
					new ContentMenuDef("GroupControl.ViewMenu.LargePreview", MenuImage.ViewPreviewLarge,
					                   content => _searchControl.ViewType = Controls.DataViewType.LargePreview,
					                   () => _searchControl.ViewType == Controls.DataViewType.LargePreview, dataViewControler),
				}),
				new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo, new ContentMenuDef("MenuItem.Export", MenuImage.FileExport, Export))
			};
			return menuList;
		}

		void Export(IToolboxItem toolboxItem)
		{
			var exportDlg = new ExportDialog();
			// Ids and columns are read when Export runs, so the export reflects what the search
			// control holds at that moment. Each branch column contributes its PropDefId, in
			// column order.
			var controller = new ExportController(exportDlg, _searchControl.GetContentIds(),
			                                      _searchControl.BranchColumns.Columns.Select(c => c.PropDefId).ToArray());
			// When LoadView returns false, the dialog is never shown.
			if (!controller.LoadView())
				return;

			exportDlg.ShowDialog();
		}

		bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
		{
			// Two views over the same control, with the same id, still do not match, unlike the
			// id-based tests of the other toolbox items.
			return ReferenceEquals(this, other);
		}

		public ToolBoxItemType ToolBoxItemType
		{
			get { return ToolBoxItemType.SearchResultView; }
		}
	}
}
