/*
 * Presents the server's trashed content as one recycle-bin item that is its own row, row id and
 * toolbox entry, and also the provider of the trashed rows inside it. Update asks the service for
 * the trashed-item count and stores it under _sync. It then raises CountChanged and an
 * info-changed notice when the count differs, or SourceChanged when it does not. AcquireRows reads
 * the sort field and direction set by SetSortSettings, also under _sync, and fetches one page of
 * trashed content. The toolbox menus start tasks that restore or purge everything in the bin, or
 * switch the stored view type.
 */
using System;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using Shared = GarleVia;
using Controls = LanbeVo;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
	public sealed class RecycleBin:ITorviviaDataRowProvider,Controls.IDataRowProvider,Controls.IDataRow,IToolboxItem,INamedItem,IIdItem,IHasToolboxItem,Controls.IRowId,IEquatable<Controls.IRowId>,Controls.IDataRowInfo
	{
		private const bool DefaultDescending=false;
		private static readonly Guid DefaultSortFieldId=Shared.PropertyDefinitionInfo.ChangeDate.Id;
		/// <summary>
		/// Fixed id returned through IIdItem.Id, so the bin has the same identity every time the
		/// client starts.
		/// </summary>
		private readonly Guid _id=new Guid("{144AAD7C-9BB4-4320-9839-5DD8C0ED37F0}");
		/// <summary>
		/// Update and SetSortSettings write fields that Count and AcquireRows read; this lock keeps
		/// each group of reads or writes of those fields consistent.
		/// </summary>
		private readonly Object _sync=new Object();
		/// <summary>
		/// Last trashed-item count reported by the service; it stays 0 until the first successful
		/// Update.
		/// </summary>
		private int _count;
		private Guid _sortFieldId=DefaultSortFieldId;
		private bool _descending=DefaultDescending;
		/// <summary>
		/// The only instance: the private constructor stops callers from creating others, so
		/// reference equality identifies the bin in the Equals methods below.
		/// </summary>
		public static readonly RecycleBin Instance=new RecycleBin();
		private RecycleBin()
		{
			Tools.StartTask(Update);
		}
		private void Update()
		{
			// Asks only for the number of trashed items; any result other than Successfully leaves
			// the stored count unchanged and raises no event.
			GetGroupContentCountResponse response=ServiceClient.TorviviaServiceClient.GetGroupContentCount(new GetGroupContentCountArg {VisibilityStatus=VisibilityStatus.Trashed});
			if(GetGroupContentCountResult.Successfully!=response.Result)
				return;
			Int32 count=response.TotalCount.LimitToInt();
			ValueChangedEventArgs<Int32> valueChangedEventArgs=null;
			// The event args are built inside the lock, but the handlers run after it is released,
			// so no handler runs while _sync is held.
			lock(_sync)
			{
				if(count!=_count)
					valueChangedEventArgs=new ValueChangedEventArgs<int>(_count,count);
				_count=count;
			}
			// Each successful Update takes exactly one branch: a changed count raises CountChanged
			// and then the row-info notice, and an unchanged count raises SourceChanged.
			if(null!=valueChangedEventArgs)
			{
				OnCountChanged(valueChangedEventArgs);
				RecycleBinRowEventsContainer.InvokeInfoChanged();
			}
			else
				OnSourceChanged();
		}
		/// <summary>
		/// Calls Update directly on the calling thread, so the caller waits for the service round
		/// trip.
		/// </summary>
		public static void Refresh()
		{
			Instance.Update();
		}
		public Int32 Count
		{
			get {lock(_sync) return _count;}
		}
		public event EventHandler CountChanged;
		public event EventHandler SourceChanged;
		private void OnCountChanged(EventArgs args)
		{
			CountChanged.InvokeEvent(this,args);
		}
		private void OnSourceChanged()
		{
			SourceChanged.InvokeEvent(this);
		}
		/// <summary>
		/// The sort settings are copied under _sync and the service call is made outside it, so a
		/// concurrent SetSortSettings affects only later pages.
		/// </summary>
		Controls.IDataRow[] Controls.IDataRowProvider.AcquireRows(Int32 startIndex,Int32 itemCount)
		{
			Boolean descending;
			Guid sortFieldId;
			lock(_sync)
			{
				descending=_descending;
				sortFieldId=_sortFieldId;
			}
			// StartRow is one more than the zero-based startIndex: startIndex 0 with itemCount 50
			// requests StartRow 1 and Count 50, with LimitToUShort narrowing itemCount for the
			// Count field.
			ServiceClient.GetContentResponse response=ServiceClient.GetContent(new GetGroupContentArg
				{
					VisibilityStatus=VisibilityStatus.Trashed,
					StartRow=startIndex+1,
					Count=itemCount.LimitToUShort(),
					Descending=descending,
					SortFieldId=sortFieldId,
				});
			return response.Contents.ToArray(NullOrEmptyConversion.ToEmpty);
		}
		/// <summary>
		/// None and Ascending both sort ascending; any other SortOrder throws before either field
		/// is written, so a failed call leaves both settings as they were.
		/// </summary>
		public void SetSortSettings(Controls.DataViewColumn sortColumn,System.Windows.Forms.SortOrder sortOrder)
		{
			lock(_sync)
			{
				switch(sortOrder)
				{
					case System.Windows.Forms.SortOrder.None:
					case System.Windows.Forms.SortOrder.Ascending:
						_descending=false;
						break;
					case System.Windows.Forms.SortOrder.Descending:
						_descending=true;
						break;
					default:
						throw new NotSupportedValueException<System.Windows.Forms.SortOrder>(sortOrder);
				}
				// A null column, or one that is not a PropDefColumn, falls back to sorting by
				// ChangeDate.
				PropDefColumn propDefColumn=sortColumn as PropDefColumn;
				_sortFieldId=null==propDefColumn?DefaultSortFieldId:propDefColumn.PropDefId;
			}
		}
		/// <summary>
		/// The trashed rows are read-only and sit under a default branch id in the Content area
		/// with Trashed visibility; no content source is offered, whatever id is passed.
		/// </summary>
		Boolean ITorviviaDataRowProvider.ReadonlyColumns {get {return true;}}
		BranchInfo ITorviviaDataRowProvider.BranchInfo {get {return new BranchInfo(default(Shared.BranchId),NodeArea.Content,VisibilityStatus.Trashed,MagnetAffinity.None);}}
		TorviviaContentDataViewType ITorviviaDataRowProvider.ViewType {get {return TorviviaClientSettings.RecycleBinDataViewType;}}
		IContentSource ITorviviaDataRowProvider.GetContentSource(Guid skippedContentId) {return null;}
		#region IDataRow implementation

		Controls.IRowId Controls.IDataRow.RowId {get {return this;}}
		/// <summary>
		/// Reports no pages, so pageIndex plays no part in choosing the image.
		/// </summary>
		Int32 Controls.IDataRow.NumberOfPages {get {return 0;}}
		System.Drawing.Image Controls.IDataRow.GetImage(Controls.DataViewFormatProvider formatProvider,Controls.DataViewType viewType,Int32 pageIndex)
		{
			switch(viewType)
			{
				// Details and Icon take the 16-pixel trash image; every other view takes
				// the 32-pixel one.
				case Controls.DataViewType.Details:
				case Controls.DataViewType.Icon:
					return Image16().Image;
				default:
					return Image32().Image;
			}
		}
		String Controls.IDataRow.RowName {get {return Name;}}
		/// <summary>
		/// The bin row shows no text in any column; its caption reaches the view through RowName.
		/// </summary>
		String Controls.IDataRow.GetColumnText(Controls.DataViewFormatProvider formatProvider,Controls.DataViewColumn column) {return String.Empty;}
		/// <summary>
		/// Every bin row shares the one events container, which InvokeInfoChanged uses to signal
		/// count changes.
		/// </summary>
		Controls.RowEventsContainer Controls.IDataRow.RowEvents {get {return RecycleBinRowEventsContainer.Singleton;}}

		#endregion
		#region IToolboxItem interface implementation

		Guid IIdItem.Id {get {return _id;}}
		public String Name {get {return Resources.ResourceStrings.Get("RecycleBin.Caption");}}
		public Images16 Image16() {return Images16.Trash;}
		/// <summary>
		/// withOverlay is ignored, and the same trash image is returned either way.
		/// </summary>
		public Images32 Image32(Boolean withOverlay=false) {return Images32.Trash;}
		#endregion
		#region IHasToolboxItem implementation

		IToolboxItem IHasToolboxItem.ToolboxItem {get {return this;}}
		/// <summary>
		/// Builds a new menu list on each call; no action uses tab, contentSource or its content
		/// argument, and both bulk actions are flagged needConfirm.
		/// </summary>
		System.Collections.Generic.List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab,IContentSource contentSource)
		{
			// One controller is shared by all five view entries, and each entry's check predicate
			// is true only while RecycleBinDataViewType equals that entry's type.
			RadioCheckBoxControler radioCheckBoxControler=new RadioCheckBoxControler();
			return new System.Collections.Generic.List<ContentMenuDef>
				{
					new ContentMenuDef("MenuItem.RestoreAll",MenuImage.Restore,content=>Tools.StartTask(() =>ServiceClient.TorviviaServiceClient.RestoreAllContentsOfGroup(new RestoreAllContentsOfGroupArg())),needConfirm:true),
					new ContentMenuDef("MenuItem.DeleteAllFinally",MenuImage.DeleteFinally,content=>Tools.StartTask(() =>ServiceClient.TorviviaServiceClient.ClearRecycleBin(new ClearRecycleBinArg())),needConfirm:true),
					new ContentMenuDef("GroupControl.ViewMenu",MenuImage.Layout,submenu:new[]
						{
							new ContentMenuDef("GroupControl.ViewMenu.DetailsPersonal",MenuImage.ViewDetailsPersonal,content=>TorviviaClientSettings.RecycleBinDataViewType=TorviviaContentDataViewType.PersonalDetails,()=>TorviviaClientSettings.RecycleBinDataViewType==TorviviaContentDataViewType.PersonalDetails,group:radioCheckBoxControler),
							new ContentMenuDef("GroupControl.ViewMenu.Icons",MenuImage.ViewIcons,content=>TorviviaClientSettings.RecycleBinDataViewType=TorviviaContentDataViewType.LargeIcon,()=>TorviviaClientSettings.RecycleBinDataViewType==TorviviaContentDataViewType.LargeIcon,group:radioCheckBoxControler),
							new ContentMenuDef("GroupControl.ViewMenu.SmallPreview",MenuImage.ViewPreviewSmall,content=>TorviviaClientSettings.RecycleBinDataViewType=TorviviaContentDataViewType.SmallPreview,()=>TorviviaClientSettings.RecycleBinDataViewType==TorviviaContentDataViewType.SmallPreview,group:radioCheckBoxControler),
							new ContentMenuDef("GroupControl.ViewMenu.MediumPreview",MenuImage.ViewPreviewMedium,content=>TorviviaClientSettings.RecycleBinDataViewType=TorviviaContentDataViewType.MediumPreview,()=>TorviviaClientSettings.RecycleBinDataViewType==TorviviaContentDataViewType.MediumPreview,group:radioCheckBoxControler),
							new ContentMenuDef("GroupControl.ViewMenu.LargePreview",MenuImage.ViewPreviewLarge,content=>TorviviaClientSettings.RecycleBinDataViewType=TorviviaContentDataViewType.LargePreview,()=>TorviviaClientSettings.RecycleBinDataViewType==TorviviaContentDataViewType.LargePreview,group:radioCheckBoxControler),
						}),
				};
		}
		/// <summary>
		/// Toolbox equality is reference equality, which is enough because Instance is the only
		/// RecycleBin.
		/// </summary>
		Boolean IToolboxItem.EqualsForToolbox(IToolboxItem other) {return ReferenceEquals(other,this);}
		ToolBoxItemType IToolboxItem.ToolBoxItemType {get {return ToolBoxItemType.RecycleBin;}}

		#endregion
		#region IRowId implementation

		Boolean IEquatable<Controls.IRowId>.Equals(Controls.IRowId other) {return ReferenceEquals(other,this);}

		#endregion
		#region IDataRowInfo implementation

		/// <summary>
		/// The info control is built from the current Count each time it is read.
		/// </summary>
		System.Windows.Forms.Control Controls.IDataRowInfo.InfoControl {get {return DataRowInfoTool.GetInfoControl(Count);}}
		#endregion

		/// <summary>
		/// Tracks the enabled state of the shared row events, so count changes are passed on only
		/// while the container is enabled.
		/// </summary>
		private sealed class RecycleBinRowEventsContainer:Controls.RowEventsContainer
		{
			internal static readonly RecycleBinRowEventsContainer Singleton=new RecycleBinRowEventsContainer();
			private Boolean _enabled;

			private RecycleBinRowEventsContainer()
			{
			}
			/// <summary>
			/// Stores each requested value as it arrives; InvokeInfoChanged reads it to decide
			/// whether to fire.
			/// </summary>
			protected override void OnChangingEnabled(CancelValueChangingEventArgs<Boolean> e)
			{
				_enabled=e.NewValue;
			}
			/// <summary>
			/// Called from Update after a count change; while disabled the notice is dropped, not
			/// queued, and when enabled it fires with Instance as the row.
			/// </summary>
			internal static void InvokeInfoChanged()
			{
				if(Singleton._enabled)
					Singleton.InvokeInfoChanged(Instance,null);
			}
		}
	}
}
