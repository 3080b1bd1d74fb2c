#region Using Directives

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LanbeVo;
using LorvoMex;
using GarleVia;
using static Torvivia.WindowsClient.ServiceClient;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

#endregion

namespace Torvivia.WindowsClient.TorviviaServiceReference
{
	[DataContract ( Name = "BranchColumns", Namespace = "http://schemas.datacontract.org/2004/07/Torvivia.ExternalServiceContracts" )]
	[GeneratedCode ( "System.Runtime.Serialization", "4.0.0.0" )]
	[DebuggerStepThrough]
	public sealed class BranchColumns :
		IGroupItem, IClosableToolboxItem, IToolboxItem, INamedItem, IIdItem, IHasToolboxItem, IExtensibleDataObject
	{
		#region Sync objects

		//---------------------------------------------------------------------

		private static readonly byte[] BranchColumnsId = new Guid ( "{061A74D5-F627-41F9-81F6-CF5574BD66A2}" ) .ToByteArray();
		
		#endregion

		#region Caches

		//---------------------------------------------------------------------

		private static readonly object Sync = new object();

		private static readonly Dictionary
		<
			Guid,
			object
		>
		GroupSync = new Dictionary<Guid, object> ( GuidComparer.Instance );

		private static readonly Dictionary
		<
			Guid,
			Dictionary <bool,
			Dictionary <GarleVia.BranchId, BranchColumns>>
		>

		Cache = new Dictionary
		<
			Guid,
			Dictionary <bool,
			Dictionary <GarleVia.BranchId, BranchColumns>>
		>
		(
			GuidComparer.Instance
		);

 //Will not be modified
		private static readonly BranchColumns GroupDefault = new BranchColumns ( true );
 //Will not be modified
		private static readonly BranchColumns OverallDefault = new BranchColumns ( false );

		#endregion

		#region Private members

		//---------------------------------------------------------------------

		private readonly Boolean _readonly,
		_inherited;

		private Boolean _changed,
		_deleted;

		private readonly TorviviaContentDataView _dataView;

		private readonly BranchColumns _inheritedBranchColumns;

		private Guid? _id;

		private ExtensionDataObject extensionDataField;

		private BranchId BranchIdField;

		private ColumnInfo[] ColumnsField;

		private Boolean DescendingField;

		private Boolean PersonalField;

		private Guid SortedPropDefIdField;

		#endregion

		//---------------------------------------------------------------------

		private BranchColumns ( Boolean forGroup )
		{
			SortedPropDefIdField = PropertyDefinitionInfo.ChangeDate.Id;
			DescendingField = true;

			var list
			=
			new List<ColumnInfo>
			{
				new ColumnInfo ( PropertyDefinitionInfo.Name.Id, ColumnAggregationType.None )
			};

			if ( !forGroup )
				list.Add ( new ColumnInfo ( PropertyDefinitionInfo.Group.Id, ColumnAggregationType.None ) );

			list.Add ( new ColumnInfo ( PropertyDefinitionInfo.DocumentNo.Id, ColumnAggregationType.None ) );
			list.Add ( new ColumnInfo ( PropertyDefinitionInfo.CreateDate.Id, ColumnAggregationType.None ) );
			list.Add ( new ColumnInfo ( PropertyDefinitionInfo.ChangeDate.Id, ColumnAggregationType.None ) );
			list.Add ( new ColumnInfo ( PropertyDefinitionInfo.FileCreatedAt.Id, ColumnAggregationType.None ) );
			list.Add ( new ColumnInfo ( PropertyDefinitionInfo.FileEditedAt.Id, ColumnAggregationType.None ) );
			list.Add ( new ColumnInfo ( PropertyDefinitionInfo.FileVersion.Id, ColumnAggregationType.None ) );
			list.Add ( new ColumnInfo ( PropertyDefinitionInfo.CheckedOutBy.Id, ColumnAggregationType.None ) );

			ColumnsField = list.ToArray();
		}

		private void Load ( BranchColumns branchColumns )
		{
			PersonalField = branchColumns.PersonalField;
			BranchIdField = branchColumns.BranchIdField;
			SortedPropDefIdField = branchColumns.SortedPropDefIdField;
			DescendingField = branchColumns.DescendingField;

			ColumnsField = branchColumns.ColumnsField.CloneObj<ColumnInfo[]>();
		}

		private BranchColumns ( [ NotNull ] BranchColumns branchColumns )
		{
			Load ( branchColumns );
		}

		private BranchColumns
		(
			TorviviaContentDataView dataView,
			Boolean personal,
			BranchId branchId,
			[ NotNull ]
			BranchColumns inherited,
			Boolean? readOnly = null
		)
		{

			if ( dataView is null )
			{
				Load ( inherited );

				return;
			}

			_readonly = readOnly ?? dataView.ReadonlyColumns;

			if ( !branchId.Equals ( inherited.BranchIdField ) || personal != inherited.PersonalField )
			{
				_inherited = true;

				_inheritedBranchColumns = inherited;
			}

			_changed = false;
			_dataView = dataView;

			PersonalField = personal;
			BranchIdField = branchId;
			SortedPropDefIdField = inherited.SortedPropDefIdField;
			DescendingField = inherited.DescendingField;
			ColumnsField = inherited.ColumnsField.CloneObj<ColumnInfo[]>();
		}

		//---------------------------------------------------------------------

		Guid IIdItem.Id
		{
			get
			{
				return
				_id
				??=
				BranchIdField.IsClickFinderBranchId
				?
				BranchIdField.PropDefIds .Aggregate
				(
					GroupId.CombineXor ( BranchIdField.MagnetId ) .CombineXor ( BranchColumnsId ),
					( id1, id2 ) => id1.CombineXor ( id2 )
				)
				:
				GroupId.CombineXor ( BranchIdField.MagnetId ) .CombineXor ( BranchColumnsId );
			}
		}

		string INamedItem.Name
		{
			get
			{
				return ResourceStrings.Get ( PersonalField ? "BranchColumns.Personal.Title" : "BranchColumns.Title" );
			}
		}

		public Images16 Image16()
		{
			return ( PersonalField ? Images16.BranchColumnsPersonal : Images16.BranchColumns );
		}

		Images32 INamedItem.Image32 ( bool withOverlay )
		{
			return ( PersonalField ? Images32.BranchColumnsPersonal : Images32.BranchColumns );
		}

		IToolboxItem IHasToolboxItem.ToolboxItem => this;

		List <ContentMenuDef> IToolboxItem.Menus ( ToolboxTab tab, [CanBeNull] IContentSource contentSource )
		{
			var menus = new List <ContentMenuDef>();

			if ( !_readonly )
				menus.Add ( new ContentMenuDef ( "MenuItem.BranchColumns.Save", MenuImage.Play, Save ) );

			menus.Add ( new ContentMenuDef ( "MenuItem.BranchColumns.AddColumn", MenuImage.AddColumn, AddColumn ) );
			menus.Add ( new ContentMenuDef ( "MenuItem.BranchColumns.RemoveColumn", MenuImage.RemoveColumn, RemoveColumn ) );

			if ( !_readonly && ( _changed || !_inherited ) )
				menus.Add ( new ContentMenuDef ( "MenuItem.BranchColumns.Delete", MenuImage.DeleteFinally, Delete ) );

			return menus;
		}

		Boolean IToolboxItem.EqualsForToolbox ( IToolboxItem other ) => ReferenceEquals ( this, other );

		ToolBoxItemType IToolboxItem.ToolBoxItemType => ToolBoxItemType.BranchColumns;

		public Guid GroupId => BranchIdField.GroupId;

		Boolean IClosableToolboxItem.Close()
		{
			if ( _readonly || _deleted )
				return true;

			var stored = Get ( PersonalField, BranchIdField );

			if ( stored.ColumnsField.ListEquals ( ColumnsField ) )
				return true;

			var dr = TorviviaMessageBox.ShowQuestion ( "Question.SaveColumnView", MessageBoxIcon.Question, MessageBoxButtons.YesNoCancel, MessageBoxDefaultButton.Button2 );

			switch ( dr )
			{
				case DialogResult.Yes:
					Save ( this );

					return true;

				case DialogResult.No:
					return true;

				case DialogResult.Cancel:
					return false;

				default:
					throw new NotSupportedValueException<DialogResult> ( dr );
			}
		}

		/// <summary>
		/// inherited branch columns grid not equal to this branch columns
		/// </summary>
		public BranchColumns InheritedFrom => _inheritedBranchColumns;

		public String BranchName
		{
			get
			{
				if ( BranchIdField.IsClickFinderBranchId )
					return String.Join ( "/", Array.ConvertAll ( BranchIdField.PropDefIds, Torvivia.WindowsClient.Cache.PropertyDefinitions.GetCaption ) );

				if ( BranchIdField.MagnetId.IsNotEmpty() )
					return Torvivia.WindowsClient.Cache.Names.GetMagnetName ( BranchIdField.MagnetId );

				if ( BranchIdField.GroupId.IsNotEmpty() )
					return Torvivia.WindowsClient.Cache.Names.GetGroupName ( BranchIdField.GroupId );

				return ResourceStrings.Get ( "BranchColumns.Default" );
			}
		}

		//---------------------------------------------------------------------

		[NotNull]
		private static object GetGroupSync ( Guid groupId )
		{
			object sync;

			lock ( Sync )
				if ( !GroupSync.TryGetValue ( groupId, out sync ) )
					GroupSync[groupId] = sync = new object();

			return sync;
		}

		[ContractAnnotation ( "=>true,groupCache:notnull; =>false,groupCache:null" )]
		private static Boolean TryGetGroupCache
		(
			Guid groupId,
			out Dictionary
			<
				Boolean,
				Dictionary <BranchId, BranchColumns>
			>

			groupCache
		)
		{
			lock ( Sync )
				return Cache.TryGetValue ( groupId, out groupCache );
		}

		//---------------------------------------------------------------------

		public static Guid[] GetPropertyDefinitions ( Boolean personal, BranchId branchId )
		{
			var stored = Get ( personal, branchId );

			return
				stored.Columns.IsNullOrEmpty()
				? null
				: Array.ConvertAll
				(
					stored.Columns,
					c => c.PropDefId
				);
		}

		[NotNull]
		public static BranchColumns Get ( Boolean personal, BranchId branchId, TorviviaContentDataView dataView = null )
		{
			var groupId = branchId.GroupId;

			lock ( GetGroupSync ( groupId ) )
			{
				if ( !TryGetGroupCache ( groupId, out var groupCache ) )
				{
					if ( groupId.IsEmpty() ) //not selected group
						return new BranchColumns ( dataView, true, branchId, OverallDefault, true );

					var response = ServiceClient.TorviviaServiceClient.GetGroupColumns ( new GetGroupColumnsArg { GroupId = groupId } );

					if ( response.Result != GetGroupColumnsResult.Successfully )
						return new BranchColumns ( dataView, true, branchId, GroupDefault, true );

					groupCache =
					(
						response.BranchColumnses == null
						? null
						: response.BranchColumnses.Where ( ObjectTool.IsNotNull ) .GroupBy ( bc => bc.PersonalField )
						.ToDictionary ( g => g.Key, g => g.ToDictionary ( bc => bc.BranchIdField ) )
					)
					.Filled();

					lock ( Sync )
						Cache[groupId] = groupCache;
				}

				var lBranchId = branchId;
				BranchColumns stored;

				do
				{
					if
					(
						!groupCache[personal].TryGetValue ( lBranchId, out stored )
						&&
						(
							!personal || !groupCache[false].TryGetValue ( lBranchId, out stored )
						)
					)
					{
						if ( lBranchId.IsClickFinderBranchId )
							lBranchId = new BranchId
							(
								groupId,
								Guid.Empty,
								lBranchId.PropDefIds.Crop ( 1 )
							);

						else if ( lBranchId.MagnetId.IsNotEmpty() )
							lBranchId = new BranchId
							(
								groupId,
								MagnetParent.Get ( groupId, lBranchId.MagnetId ) .ParentMagnetId,
								null
							);

						else
							stored = GroupDefault;
					}
				}
				while ( stored == null );

				return new BranchColumns ( dataView, personal, branchId, stored );
			}
		}

		//---------------------------------------------------------------------

		private static void Save ( IToolboxItem toolboxItem )
		{
			if ( !( toolboxItem is BranchColumns branchColumns ) )
				return;


			lock ( GetGroupSync ( branchColumns.GroupId ) )
			{
				var response = ServiceClient.TorviviaServiceClient.SetBranchColumns
				(
					new SetBranchColumnsArg
					{
						BranchColumns = branchColumns
					}
				);

				if ( response.Result == SetBranchColumnsResult.Successfully )
				{
					if ( TryGetGroupCache ( branchColumns.GroupId, out var groupCache ) )
						groupCache[branchColumns.PersonalField][branchColumns.BranchIdField] = new BranchColumns ( branchColumns );

					Program.MainForm.Toolbox.Show ( new BranchColumns ( branchColumns._dataView, branchColumns.PersonalField, branchColumns.BranchIdField, branchColumns ) );

					branchColumns._changed = true;

					Changed.InvokeEvent ( null, () => new BranchColumnsEventArgs ( branchColumns.PersonalField, branchColumns.BranchIdField, branchColumns._dataView ) );
				}
				else
				{
					new LogMessage ( "Error saving BranchColumns: " + response.Result );

					TorviviaMessageBox.ShowError ( "ErrorMessage.ErrorSavingBranchColumns" );
				}
			}
		}

		private static void AddColumn ( IToolboxItem toolboxItem )
		{
			if ( !( toolboxItem is BranchColumns branchColumns ) )
				return;

			var response = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions ( new GetPropertyDefinitionsArg
			{
				Filter = new GetPropertyDefinitionsFilter

				{
					SourceFilter		=	PropDefSourceType		.	All,
					TypeFilter			=	PropDefType				.	All,
					ContentTypeFilter	=	ContentType .Content,
					GroupIds			=	branchColumns.GroupId.WrapInArray()
				}
			}
			);

			if ( response.Result != GetPropertyDefinitionsResult.Successfully )
			{
				TorviviaMessageBox.ShowError ( "Error.ErrorGettingFields" );

				return;
			}

			var branchId = branchColumns.GroupId;

			bool IsNewField ( PropertyDefinition pd ) =>
				branchColumns.ColumnsField.All ( ci => ci.PropDefId != pd.Id );

			using var dialog = new InputDialog ( branchId, response.Definitions.Where ( IsNewField ) )
			{
				DialogTitle		= ResourceStrings.Get ( "BranchColumns.AddColumnDialog.Title" ),
				Description		= ResourceStrings.Get ( "BranchColumns.AddColumnDialog.Description" ),
				DialogHelpText	= ResourceStrings.Get ( "BranchColumns.AddColumnDialog.HelpText" ),
				Image			= Images32.BranchColumns
			};

			if ( dialog.ShowDialog() != DialogResult.OK )
				return;

			var propertyDefinitions = dialog.SelectedPropDefs;

			if ( !propertyDefinitions.HasValues() )
				return;

			var columnsField = new List <ColumnInfo> ( branchColumns.ColumnsField );

			var columnToInsertTo
			=
			branchColumns._dataView.SelectedColumnIndex
			+
			1;

			var position = columnToInsertTo.LimitTo ( columnsField.Count, 0 );

			columnsField.InsertRange ( position, propertyDefinitions.Select ( ColumnInfo.FromPropDef ) );

			branchColumns.ColumnsField = columnsField.ToArray();

			branchColumns._dataView.RefreshColumns ( branchColumns );

			BranchAggregations.Refresh ( branchColumns._dataView.BranchInfo, branchColumns );
		}

		private static void RemoveColumn ( IToolboxItem toolboxItem )
		{
			if ( !( toolboxItem is BranchColumns branchColumns ) )
				return;


			lock ( GetGroupSync ( branchColumns.GroupId ) )
			{
				var columnIndex = branchColumns._dataView.SelectedColumnIndex;

				if ( columnIndex < 0 || columnIndex >= branchColumns.ColumnsField.GetLength() )
					return;

				var propDefId = branchColumns.ColumnsField[columnIndex].PropDefId;

				if ( propDefId != PropertyDefinitionInfo.Name.Id && propDefId != PropertyDefinitionInfo.Group.Id )
				{
					if ( branchColumns.SortedPropDefIdField == propDefId )
					{
						branchColumns.SortedPropDefIdField = PropertyDefinitionInfo.Name.Id;
						branchColumns.DescendingField = false;
					}

					branchColumns.ColumnsField = branchColumns.ColumnsField.RemoveAt ( columnIndex );

					branchColumns._dataView.RefreshColumns ( branchColumns );
				}
			}
		}

		private static void Delete ( IToolboxItem toolboxItem )
		{
			if ( !( toolboxItem is BranchColumns branchColumns ) )
				return;


			lock ( GetGroupSync ( branchColumns.GroupId ) )
			{
				if ( !branchColumns._readonly )
				{
					var response = ServiceClient.TorviviaServiceClient.DeleteBranchColumns
					(
						new DeleteBranchColumnsArg
						{
							BranchId	= branchColumns.BranchIdField,
							Personal	= branchColumns.PersonalField
						}
					);

					if ( response.Result == DeleteBranchColumnsResult.Successfully )
					{
						if ( TryGetGroupCache ( branchColumns.GroupId, out var groupCache ) )
							groupCache[branchColumns.PersonalField] .Remove ( branchColumns.BranchIdField );

						branchColumns._deleted = true;
						branchColumns._changed = false;

						Deleted.InvokeEvent ( null, () => new BranchColumnsEventArgs ( branchColumns.PersonalField, branchColumns.BranchIdField, branchColumns._dataView ) );
					}
					else
					{
						new LogMessage ( "Error deleting BranchColumns: " + response.Result );

						TorviviaMessageBox.ShowError ( "ErrorMessage.ErrorDeletingBranchColumns" );

						return;
					}
				}

				branchColumns._dataView.RefreshColumns ( null );

				Program.MainForm.Toolbox.Show ( Get ( branchColumns.PersonalField, branchColumns.BranchIdField, branchColumns._dataView ) );
			}
		}

		//---------------------------------------------------------------------

		public static event EventHandler<BranchColumnsEventArgs> Changed;

		public static event EventHandler<BranchColumnsEventArgs> Deleted;

		//---------------------------------------------------------------------

		public ExtensionDataObject ExtensionData
		{
			get => extensionDataField;
			set => extensionDataField = value;
		}

		[DataMember ( IsRequired = true )]
		public BranchId BranchId
		{
			get => BranchIdField;
			set => BranchIdField = value;
		}

		[DataMember ( IsRequired = true )]
		public ColumnInfo[] Columns
		{
			get => ColumnsField;
			set => ColumnsField = value;
		}

		[DataMember ( IsRequired = true )]
		public Boolean Descending
		{
			get => DescendingField;
			set => DescendingField = value;
		}

		[DataMember ( IsRequired = true )]
		public Boolean Personal
		{
			get => PersonalField;
			set => PersonalField = value;
		}

		[DataMember ( IsRequired = true )]
		public Guid SortedPropDefId
		{
			get => SortedPropDefIdField;
			set => SortedPropDefIdField = value;
		}
	}

	public sealed class BranchColumnsEventArgs : EventArgs
	{
		public readonly Boolean Personal;
		public readonly BranchId BranchId;
		public readonly TorviviaContentDataView DataView;

		public BranchColumnsEventArgs ( Boolean personal, BranchId branchId, TorviviaContentDataView dataView )
		{
			Personal = personal;
			BranchId = branchId;
			DataView = dataView;
		}
	}
}
