/*
 * A toolbox item for a search, built either from a fixed Condition for one group or from a
 * SearchControl that covers one group or all groups. Its Id comes from BaseId combined with the
 * condition's id or the group's id, while toolbox equality uses object identity. Menus builds the
 * context menus on demand. Click-finder views get export and view-type menus. Non-global searches
 * opened by editors get a save menu that stores the search as a named query or, for designers, as
 * a magnet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Torvivia.ClientExceptions;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using LorvoMex;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    internal sealed class SearchView : IToolboxItem
    {
        /// <summary>
        /// Set once in a constructor via CombineXor with BaseId. EqualsForToolbox ignores this
        /// value and compares references instead.
        /// </summary>
        [NotNull]
        private readonly Guid _id;
        /// <summary>
        /// Set only by the SearchControl constructor, so it is null for a search built from a
        /// Condition.
        /// </summary>
        [CanBeNull]
        private readonly SearchControl _searchControl;
        /// <summary>
        /// Set only by the Condition constructor. The save actions read `_condition ??
        /// _searchControl.SearchCondition`, which relies on exactly one of the two constructors
        /// having run.
        /// </summary>
        [CanBeNull]
        private readonly Condition _condition;
        internal readonly Guid GroupId;
        /// <summary>
        /// When non-null, this replaces the computed caption in Name.
        /// </summary>
        [CanBeNull]
        private readonly string _text;
        /// <summary>
        /// Chooses the click-finder icons and enables the export and view-type menus in Menus.
        /// </summary>
        public readonly bool ClickFinder;
        /// <summary>
        /// Both constructors overwrite the initializer. When true, Name shows the all-groups
        /// caption and Menus omits the save menu.
        /// </summary>
        private readonly bool _globalSearch = true;
        [NotNull]
        private readonly BranchColumns _branchColumns;

        /// <summary> Constructor for a local search. </summary>
        internal SearchView([NotNull] Condition condition, Guid groupId,
            [NotNull] BranchColumns branchColumns, bool clickFinder = false, [CanBeNull]string text = null)
        {
            // This constructor forces _globalSearch to false even when groupId is empty.
            GroupId = groupId;
            _branchColumns = branchColumns;
            _condition = condition;
            _globalSearch = false;
            // The id is keyed on the condition rather than the group, so this path mixes a
            // different value into BaseId than the SearchControl path does.
            _id = condition.Id.CombineXor(BaseId);
            _text = text;
            ClickFinder = clickFinder;
        }

        /// <summary> Constructor for the search in groups or for a global advanced search. </summary>
        /// <param name="searchControl">The search control.</param>
        internal SearchView([NotNull] SearchControl searchControl)
        {
            GroupId = searchControl.GroupId;
            // The id is keyed on the group id. An empty GroupId still yields an id here and also
            // marks the search as global below.
            _id = GroupId.CombineXor(BaseId);
            _searchControl = searchControl;
            _globalSearch = GroupId.IsEmpty();
            _branchColumns = searchControl.BranchColumns;
        }


        /// <summary> The toolbox item to use in the toolbox. </summary>
        IToolboxItem IHasToolboxItem.ToolboxItem
        {
            get { return this; }
        }


        /// <summary> The id of the SearchView. </summary>
        public Guid Id
        {
            get { return _id; }
        }

        /// <summary> The name of the SearchView. </summary>
        [NotNull]
        string INamedItem.Name
        {
            get
            {
                // For example, with _text "Invoices" the name is "Invoices". Otherwise a global
                // search gets the all-groups caption, and a group search gets the current-group
                // format string with the group name filled in.
                return _text ?? (_globalSearch 
                    ? ResourceStrings.Get("SearchView.Caption.AllGroups") 
                    : string.Format(ResourceStrings.Get("SearchView.Caption.CurrentGroup"), 
                    Cache.Names.GetGroupName(GroupId, null)));
            }
        }

        /// <summary> The image of the SearchView if it is showed as a tab. </summary>
        /// <returns> The image. </returns>
        Images16 INamedItem.Image16()
        {
            return ClickFinder ? Images16.ClickFinder : Images16.Find;
        }

        /// <summary> The image of the SearchView if it is showed as a Group tile. </summary>
        /// <returns> The image. </returns>
        Images32 INamedItem.Image32(bool withOverlay)
        {
            return ClickFinder ? Images32.ClickFinder : Images32.Find;
        }

        /// <summary> The list of the menus of the SearchView. </summary>
        /// <param name="tab"> The tab where the SearchView is located. </param>
        /// <param name="contentSource"> The ContentControl which is showed. </param>
        /// <returns> The list of the menus. </returns>
        List<ContentMenuDef> IToolboxItem.Menus(ToolboxTab tab, [CanBeNull] IContentSource contentSource)
        {
            // The list stays empty when ClickFinder is false and the search is global or the user
            // is not an editor of the group.
            var result = new List<ContentMenuDef>();
            if (ClickFinder)
            {
                var isAdmin = Groups.Instance.IsAdmin(GroupId);
                if (isAdmin)
                    result.Add(new ContentMenuDef("MenuItem.SendTo", MenuImage.SendTo,
                        new ContentMenuDef("MenuItem.Export", MenuImage.FileExport, item =>
                        {
                            // The result ids are fetched from the server when the menu is clicked.
                            // An unsuccessful call or an empty result ends the action silently,
                            // without a dialog.
                            var c = ServiceClient.GetSearchResultContentIds(GroupId);
                            if (c.Result != GetSearchResultContentIdsResult.Successfully || c.ContentIds.IsNullOrEmpty())
                                return;
                            var ids = c.ContentIds.Select(cId => cId.ToContentId()).ToArray();
                            var exportDialog = new ExportDialog();
                            // The export columns are the property definitions of this view's
                            // branch columns, in their stored order.
                            var exportController = new ExportController(exportDialog, ids,
                                _branchColumns.Columns.Select(cList => cList.PropDefId).ToArray(), true);
                            // When LoadView returns false, the dialog is never shown.
                            if (!exportController.LoadView())
                                return;
                            exportDialog.ShowDialog();
                        }
                ))
                );
                // All view-type entries share one RadioCheckBoxControler. Each entry's predicate
                // compares the stored view type of the group, so only the current type shows as
                // checked.
                var rb = new RadioCheckBoxControler();
                var viewMenuList = new List<ContentMenuDef>(8)
                {
                    new ContentMenuDef("GroupControl.ViewMenu.DetailsPersonal", MenuImage.ViewDetailsPersonal,
                        content => GroupControl.SetGroupViewType(GroupId, TorviviaContentDataViewType.PersonalDetails),
                        () => TorviviaClientSettings.GetGroupContentDataViewType(GroupId)
                            == TorviviaContentDataViewType.PersonalDetails, rb)
                };
                List<ContentMenuDef> viewMenus = viewMenuList;
                // The designer-details and edit-details entries are offered only when this group
                // is the active group in the main form.
                if (Program.MainForm.IsActiveGroup(GroupId))
                {
                    if (Groups.Instance.IsDesigner(GroupId))
                        viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.Details", MenuImage.ViewDetails,
                            content => GroupControl.SetGroupViewType(GroupId, TorviviaContentDataViewType.DesignDetails),
                            () => TorviviaClientSettings.GetGroupContentDataViewType(GroupId)
                                == TorviviaContentDataViewType.DesignDetails, rb)
                        );
                    // Switches to PersonalDetails unless the group is already in DesignDetails,
                    // then shows the group's branch columns in the toolbox, falling back to the
                    // main form's columns when the group has none. The entry is created hidden.
                    viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.EditDetails", MenuImage.Empty, content =>
                    {
                        if (TorviviaClientSettings.GetGroupContentDataViewType(GroupId)
                            != TorviviaContentDataViewType.DesignDetails)
                            GroupControl.SetGroupViewType(GroupId, TorviviaContentDataViewType.PersonalDetails);
                        Program.MainForm.Toolbox
                            .Show(GroupControl.GetBranchColumns(GroupId) ?? Program.MainForm.GetBranchColumns());
                    }, hidden:true
                    ));
                }
                // A parameterless ContentMenuDef is placed between the detail entries and the icon
                // and preview entries.
                viewMenus.Add(new ContentMenuDef());
                viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.Icons", MenuImage.ViewIcons,
                    content => GroupControl.SetGroupViewType(GroupId, TorviviaContentDataViewType.LargeIcon),
                    () => TorviviaClientSettings.GetGroupContentDataViewType(GroupId) == TorviviaContentDataViewType.LargeIcon, rb)
                );
                viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.SmallPreview", MenuImage.ViewPreviewSmall,
                    content => GroupControl.SetGroupViewType(GroupId, TorviviaContentDataViewType.SmallPreview),
                    () => TorviviaClientSettings.GetGroupContentDataViewType(GroupId) == TorviviaContentDataViewType.SmallPreview, rb)
                );
                viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.MediumPreview", MenuImage.ViewPreviewMedium,
                    content => GroupControl.SetGroupViewType(GroupId, TorviviaContentDataViewType.MediumPreview),
                    () => TorviviaClientSettings.GetGroupContentDataViewType(GroupId) == TorviviaContentDataViewType.MediumPreview, rb)
                );
                viewMenus.Add(new ContentMenuDef("GroupControl.ViewMenu.LargePreview", MenuImage.ViewPreviewLarge, content =>
                    GroupControl.SetGroupViewType(GroupId, TorviviaContentDataViewType.LargePreview),
                    () => TorviviaClientSettings.GetGroupContentDataViewType(GroupId) == TorviviaContentDataViewType.LargePreview, rb)
                );
                // Every view-type entry is nested under a single layout submenu.
                result.Add(new ContentMenuDef("GroupControl.ViewMenu", MenuImage.Layout, viewMenus.ToArray()));
            }
            // The save menu needs a group-bound search and editor rights in that group.
            if (!_globalSearch && Groups.Instance.IsEditor(GroupId))
            {
                var menu = new List<ContentMenuDef>
                {
                    new ContentMenuDef("SearchView.SaveMenu.SearchTerm", MenuImage.SearchBoxSearch, content =>
                    {
                        // Designers get an extra boolean property for enabling the query for all
                        // users. For anyone else the value stays false, so ForAllGroupMembers is
                        // sent as false.
                        var isDesigner = Groups.Instance.IsDesigner(GroupId);
                        var value = new BoolValue(false) 
                            { Caption = ResourceStrings.Get("SearchView.Dialog.EnableAllUsers") };
                        using (var d = isDesigner
                            ? new InputDialog(value.WrapInArray<InputValue>(), InputDialog.InputType.SingleLineTextAndProps)
                            : new InputDialog(InputDialog.InputType.SingleLineText))
                        {
                            // Non-designers get an empty properties label because their dialog has
                            // no properties.
                            d.PropertiesLabel = isDesigner ? ResourceStrings.Get("GlobalCaption.Enabling") : string.Empty;
                            d.DialogTitle = ResourceStrings.Get("SearchView.Dialog.SearchTerm.Title");
                            d.Description = ResourceStrings.Get("SearchView.Dialog.SearchTerm.Description");
                            d.DialogHelpText = ResourceStrings.Get("SearchView.Dialog.SearchTerm.HelpText");
                            d.Image = Images32.Find;
                            d.TextBoxLabel = ResourceStrings.Get("GlobalCaption.Name");
                            d.TextBoxMaxLength = 255;
                            if (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                // A name that is empty or only whitespace trims to null and
                                // produces the no-name error, not a server call.
                                var name = d.TextBoxValue.TrimToNull();
                                if (name != null)
                                {
                                    var b = ServiceClient.TorviviaServiceClient
                                        .CreateNewSearchQuery(new CreateNewSearchQueryArg
                                        {
                                            GroupId = GroupId,
                                            Name = name,
                                            ForAllGroupMembers = value.Value,
                                            SearchCondition = _condition ?? _searchControl.SearchCondition
                                        });
                                    if (b.Result == CreateNewSearchQueryResult.Successfully)
                                    {
                                        // After a successful save, the creation event is raised
                                        // and a fresh SearchView is shown. On the condition path
                                        // that new view reads branch columns from the server
                                        // again, and ClickFinder and _text fall back to their
                                        // defaults.
                                        ContentEventHolder.InvokeSearchQueryCreated(GroupId, b.SearchQuery.Id);
                                        if (_searchControl != null)
                                            Program.MainForm.Toolbox.Show(new SearchView(_searchControl));
                                        else if (_condition != null)
                                            Program.MainForm.Toolbox.Show(
                                                new SearchView(_condition, GroupId, TorviviaServiceReference
                                                .BranchColumns.Get(true, new BranchId(GroupId))));
                                    }
                                    else
                                    {
                                        // The failure result is written to a LogMessage together
                                        // with this object's ToString, and the user then sees a
                                        // generic error.
                                        new LogMessage(string.Format(
                                            "Error: creating search query resulted '{0}' in '{1}'.", b.Result, ToString()));
                                        TorviviaMessageBox.ShowError("Error.ErrorCreatingQuery");
                                    }
                                }
                                else
                                    TorviviaMessageBox.ShowError("CreateSearchQueryDialog.NoName");
                            }
                        }
                    })
                };
                // Only designers can save the search as a magnet.
                if (Groups.Instance.IsDesigner(GroupId))
                    menu.Add(new ContentMenuDef("SearchView.SaveMenu.Magnet", MenuImage.Magnet, content =>
                    {
                        // Does nothing when neither source holds a condition.
                        if (_condition == null && _searchControl.SearchCondition == null)
                            return;
                        // Loads the searchable content property definitions of this group across
                        // all sources and types. The magnet dialog uses them to edit the
                        // condition.
                        var gpdResponse = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(
                            new GetPropertyDefinitionsArg
                            {
                                Filter = new GetPropertyDefinitionsFilter
                                {
                                    GroupIds = GroupId.WrapInArray(),
                                    ContentTypeFilter = ContentType.Content,
                                    SourceFilter = TorviviaServiceReference.PropDefSourceType.All,
                                    TypeFilter = TorviviaServiceReference.PropDefType.All,
                                    SearchableFilter = true
                                }
                            });

                        // Without the definitions the dialog cannot be built, so the error is
                        // logged and the action stops.
                        if (gpdResponse.Result != GetPropertyDefinitionsResult.Successfully)
                        {
                            new LogMessage(string.Format(
                                "Error: getting property definitions resulted '{0}' in '{1}'.",
                                gpdResponse.Result, ToString()));
                            TorviviaMessageBox.ShowError("SearchDialog.SearchError");
                            return;
                        }

                        using (var d = new SimpleMagnetInputDialog(_condition ?? _searchControl.SearchCondition,
                            gpdResponse.Definitions, GroupId)
                        {
                            DialogTitle = ResourceStrings.Get("CreateMagnetDialog.Title"),
                            Description = ResourceStrings.Get("CreateMagnetDialog.Description"),
                            DialogHelpText = ResourceStrings.Get("CreateMagnetDialog.HelpText"),
                            Image = Images32.Magnet,
                            TextBoxMaxLength = 255
                        })
                        {
                            // The dialog reopens only after the empty-name error. Any creation
                            // attempt, successful or not, leaves the loop, and Cancel leaves it at
                            // once.
                            while (d.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                            {
                                var name = d.TextBoxValue.TrimToNull();
                                if (name == null)
                                {
                                    TorviviaMessageBox.ShowError("CreateMagnetDialog.NoName");
                                    continue;
                                }
                                // The magnet uses the condition as edited in the dialog, not the
                                // original one. A null return from CreateMagnet counts as failure.
                                if (ServiceClient.CreateMagnet(name, GroupId, d.Condition) == null)
                                    TorviviaMessageBox.ShowError("ErrorMessage.ErrorCreatingMagnet");
                                break;
                            }
                        }
                    }));

                result.Add(new ContentMenuDef("SearchView.SaveMenu", MenuImage.Play, menu.ToArray()));
            }
            return result;
        }

        /// <summary> Determines whether the two toolbox items is equals. </summary>
        /// <param name="other"> The other toolbox item. </param>
        /// <returns> If they are equals then returns true; otherwise, returns false. </returns>
        bool IToolboxItem.EqualsForToolbox(IToolboxItem other)
        {
            // Two views over the same condition or group are still different toolbox items.
            return ReferenceEquals(this, other);
        }

        /// <summary> The toolbox item type of the SearchView. </summary>
        public ToolBoxItemType ToolBoxItemType
        {
            get { return ToolBoxItemType.SearchView; }
        }

        /// <summary>
        /// The fixed GUID bytes that are combined with the condition or group id to form each
        /// view's Id.
        /// </summary>
        private static readonly byte[] BaseId = new Guid("{C4C9C133-A9BD-4B35-B98A-C4B7102EBB37}").ToByteArray();
    }
}
