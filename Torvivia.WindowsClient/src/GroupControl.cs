/*
 * Shows one group's navigation tree in a Windows Forms user control and keeps it in step with
 * change events for that group. The tree holds desktop, content with nested magnet nodes,
 * clipboard, click finder conditions, and stamp management with stamps and fields. The constructor
 * builds the main nodes and attaches some of them as roots. It fills the tree, subscribes to
 * group, user and clipboard events, and starts a polling thread that calls ShowContent once
 * pending requests have settled. Later changes go through the FillTree wrappers or through
 * targeted add and remove methods for magnets, stamps and conditions. Separate lock objects guard
 * the cached stamp list, the click finder nodes, the two request timestamps and each context
 * menu's tracked items.
 */
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Vintasoft.Imaging;
using System.Linq;
using Torvivia.WindowsClient.TorviviaServiceReference;
using LanbeVo;
using LorvoMex;
using ZALVITRO.TSCollections.Generic;
using System.Data;
using System.Linq.Expressions;
using System.Threading;
using Torvivia;
using Torvivia.ClientExceptions;
using GarleVia;
using FileInfo = System.IO.FileInfo;
using ListViewItem = System.Windows.Forms.ListViewItem;

namespace Torvivia.WindowsClient
{
    public sealed partial class GroupControl : UserControl
    {
        #region private fields

        /// <summary>
        /// Shared setup for every instance; the group constructor chains to it with this(), so it
        /// runs before any node is built.
        /// </summary>
        private GroupControl()
        {
            InitializeComponent();
            treeView.BorderStyle = BorderStyle.None;
            // InitImageList replaces treeView.ImageList, so it has to run before the group
            // constructor's GetImageKey calls, which default to that list.
            InitImageList();
            closeIcon.Click += delegate { Close(); };
            searchButton.BackgroundImage = Images16.Searching.Image;
            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="GroupControl"/> class.
        /// </summary>
        /// <param name="groupId">The group id.</param>
        private GroupControl(Guid groupId, Guid? selectedMagnetId = null, bool showInToolbox = true)
            : this()
        {
            _groupId = groupId;

            // The desktop icon is keyed by the logged-on user's id. InitImageList already cached
            // that key, so this GetImageKey call returns it from _imageKeyById.
            _desktopNode = new MainNode(ResourceStrings.Get("GroupControl.Desktop"),
                GetImageKey(LogonDialog.AuthenticatedUserId, Contacts.Me.Image16()),
                Contacts.Me.Image16(), NodeArea.Desktop, groupId, NavButtonClicked);
            _contentNode = new MainNode(ResourceStrings.Get("GroupControl.ContentAll"), Images16.Content, NodeArea.Content, groupId, NavButtonClicked);
            // A SubMainNode of type NotAssignedContent in the Content area; it is not part of
            // _mainNodes and is not attached to the tree here.
            _notAssignedContentNode = new SubMainNode(ResourceStrings.Get("GroupControl.NotAssignedContent"),
                Images16.WithoutMagnet, NodeArea.Content, SubNodeType.NotAssignedContent, groupId, NavButtonClicked);
            _clipboardNode = new MainNode(ResourceStrings.Get("Clipboard.Caption"), Images16.Clipboard, NodeArea.Clipboard, groupId, NavButtonClicked);
            _stampManagementNode = new MainNode(ResourceStrings.Get("GroupControl.StampsManagement"), Images16.Rubberstamp, NodeArea.StampsManagement, groupId, NavButtonClicked);
            _stampsNode = new MainNode(ResourceStrings.Get("GroupControl.Stamps"),
                Images16.Rubberstamp, NodeArea.Stamps, groupId, NavButtonClicked);
            _fieldsNode = new MainNode(ResourceStrings.Get("GroupControl.Fields"),
                Images16.Properties, NodeArea.Fields, groupId, NavButtonClicked);
            _clickFinderNode = new MainNode(ResourceStrings.Get("GroupControl.ClickFinder"), Images16.ClickFinder, NodeArea.ClickFinder, groupId, NavButtonClicked);
            _desktopDataRowRepository = new PersonalDesktopDataRowRepository(_groupId);

            _contentNode.Expand();
            // Lookup of the main nodes keyed by NodeArea.
            _mainNodes =
                new ValueWithKeyCollection<NodeArea, MainNode>
                {
                    _desktopNode,
                    _contentNode,
                    _clipboardNode,
                    _clickFinderNode,
                    _stampManagementNode,
                    _stampsNode,
                    _fieldsNode
                };
            // Stamps and fields become children of the stamp management node rather than roots of
            // their own.
            _stampManagementNode.Add(_stampsNode);
            _stampManagementNode.Add(_fieldsNode);

            // Only content, click finder and clipboard become roots here. The desktop and stamp
            // management nodes are kept in _mainNodes but are not attached by this constructor.
            treeView.Nodes.Add(_contentNode);
            treeView.Nodes.Add(_clickFinderNode);
            treeView.Nodes.Add(_clipboardNode);

            treeView.SelectedNode = _contentNode;
            // The fill receives the inverse of showInToolbox, while ShowGroup receives the
            // original value. With the default true, FillTree runs with false and ShowGroup(true)
            // follows.
            UpdateTree(showInToolbox: !showInToolbox);
            ShowGroup(showInToolbox);
            
            // Preselection happens only after the tree has been filled, so the magnet's node can
            // be found.
            if (selectedMagnetId.HasValue)
            {
                SelectMagnet(selectedMagnetId.Value);
            }
            Show();
            // These handlers keep the header name and icon, the user's icon, the tree and the
            // clipboard view current for this group and the logged-on user.
            var eventHolder = ContentEventHolder.Get(groupId);
            eventHolder.NameChanged += UpdateGroupName;
            eventHolder.IconChanged += UpdateGroupIcon;
            ContentEventHolder.Get(LogonDialog.AuthenticatedUserId).IconChanged += UpdateUserIcon;
            GroupEventHolder.Get(groupId).GroupChanged += GroupChanged;
            GroupContentClipboard.Get(groupId).ContentChanged += OnClipboardContentChanged;

            // Polling loop that runs until the main form stops or _closing is set. Every 25 ms it
            // reads the two timestamps under _delayedShowContentSync and calls ShowContent(true)
            // on this worker thread.
            var t = new Thread(() =>
            {
                DateTime now;
                bool doShow;
                while (Program.MainForm.IsRunning && !_closing)
                {
                    now = DateTime.Now;
                    lock (_delayedShowContentSync)
                    {
                        // Fires when the last request is more than one second old, or when the
                        // scheduled call is more than five seconds overdue. For example, a request
                        // stamped 10:00:00.0 passes the first test at 10:00:01.1. Both fields
                        // start at DateTime.MaxValue, which fails both tests, so nothing fires
                        // until some code sets them.
                        doShow = _lastShowContentRequest < now.AddSeconds(-1) || _nextShowContentCall < now.AddSeconds(-5);
                    }

                    if (doShow)
                    {
                        ShowContent(true);
                    }
                    // The sleep caps the extra delay after a condition becomes true at about 25
                    // ms, while keeping the loop from spinning.
                    Thread.Sleep(25);
                }
            });

            t.Start();
        }

        #endregion

        #region methods

        #region private

        private readonly object _nodesSync = new object();

        /// <summary>
        /// Serializes the click finder condition tasks, so that building, adding and removing
        /// condition nodes never overlap.
        /// </summary>
        private readonly object _clickFinderSync = new object();

        /// <summary>
        /// Magnet nodes keyed by magnet id. AddMagnetToTree updates an existing entry instead of
        /// adding a second node, and UpdateTreeOnSubContentDeleted uses it to tell magnets from
        /// stamps.
        /// </summary>
        private readonly ValueWithKeyCollection<Guid, MagnetNode> _magnetNodes =
            new ValueWithKeyCollection<Guid, MagnetNode>();

        private readonly ValueWithKeyCollection<Guid, StampNode> _stampNodes =
            new ValueWithKeyCollection<Guid, StampNode>();

        private readonly ValueWithKeyCollection<Guid, FieldNode> _fieldNodes =
            new ValueWithKeyCollection<Guid, FieldNode>();

        private readonly ValueWithKeyCollection<Guid, FieldGroupNode> _fieldGroupNodes =
            new ValueWithKeyCollection<Guid, FieldGroupNode>();

        private readonly Dictionary<Guid, List<ConditionNode>> _conditionNodes =
            new Dictionary<Guid, List<ConditionNode>>(GuidComparer.Instance);

        private readonly List<Guid> _loadedMagnets = new List<Guid>();

        private readonly object _stampsSync = new object();
        /// <summary>
        /// Cached stamp list; null means it is not loaded or has been cleared. It is set under
        /// _stampsSync, and UpdateVisualStamp reads it through the volatile field.
        /// </summary>
        private volatile List<TorviviaStamp> _stamps;

        /// <summary>
        /// Conditions keyed by id; AddClickFinderCondition skips any response condition already
        /// present here.
        /// </summary>
        private readonly Dictionary<Guid, Condition> _conditions =
            new Dictionary<Guid, Condition>(GuidComparer.Instance);

        /// <summary>
        /// Remembers the image key chosen for each content id, so repeated lookups skip the image
        /// list.
        /// </summary>
        private readonly Dictionary<Guid, string> _imageKeyById = new Dictionary<Guid, string>(GuidComparer.Instance);

        /// <summary>
        /// The first call for an id records images16.Key and adds the image to the given list, or
        /// to the tree's list, when that key is missing. Later calls for the same id return the
        /// cached key and touch no list, even if a different image or list is passed.
        /// </summary>
        private string GetImageKey(Guid id, ImageBase images16, ImageList list = null)
        {
            string key;
            if (!_imageKeyById.TryGetValue(id, out key))
            {
                if (list == null)
                {
                    list = treeView.ImageList;
                }
                _imageKeyById[id] = key = images16.Key;
                if (!list.Images.ContainsKey(key))
                {
                    list.Images.Add(key, images16.Image);
                }
            }
            return key;
        }

        private readonly object _contentListViewContextMenuItemSync = new object();

        /// <summary>
        /// Menu items that whose icons and title get updated when menu definitions are changed
        /// </summary>
        private readonly Dictionary<Guid, ToolStripItem> _contentListViewContexMenuItemsWithChangeableImage =
            new Dictionary<Guid, ToolStripItem>(GuidComparer.Instance);

        /// <summary>
        /// Detaches the title and icon handlers from every tracked menu definition before clearing,
        /// so no definition keeps calling into items that have been removed. Each tracked item's
        /// Tag must hold its ContentMenuDef.
        /// </summary>
        private void ClearContentListViewContextMenuItems()
        {
            lock (_contentListViewContextMenuItemSync)
            {
                foreach (ToolStripItem menuItem in _contentListViewContexMenuItemsWithChangeableImage.Values)
                {
                    ContentMenuDef md = (ContentMenuDef) menuItem.Tag;
                    md.RemoveImageAndNameChangedEvents(UpdateMenuItemTitle, UpdateMenuItemIcon);
                }

                _contentListViewContexMenuItemsWithChangeableImage.Clear();

                contentListViewContextMenu.Items.Clear();
            }
        }

        private void SetContentListViewContextMenuItemChangedEvent(ContentMenuDef md, ToolStripItem menuItem)
        {
            lock (_contentListViewContextMenuItemSync)
            {
                // The returned id keys the tracking. An empty id means the definition has nothing
                // to track, so the item is neither tagged nor stored.
                Guid id = md.SetImageAndNameChangedEvents(UpdateMenuItemTitle, UpdateMenuItemIcon);

                if (id.IsEmpty())
                {
                    return;
                }

                menuItem.Tag = md;
                // The indexer keeps one item per definition id; a later item with the same id
                // replaces the earlier one in the dictionary.
                _contentListViewContexMenuItemsWithChangeableImage[id] = menuItem;
            }
        }

        private readonly object _treeViewContextMenuItemSync = new object();

        /// <summary>
        /// Menu items that whose icons and title get updated when menu definitions are changed
        /// </summary>
        private readonly Dictionary<Guid, ToolStripItem> _treeViewContexMenuItemsWithChangeableImage =
            new Dictionary<Guid, ToolStripItem>(GuidComparer.Instance);

        /// <summary>
        /// Same pattern as the content list menu, applied to the tree's context menu under its own
        /// lock.
        /// </summary>
        private void ClearTreeViewContextMenuItems()
        {
            lock (_treeViewContextMenuItemSync)
            {
                foreach (ToolStripItem menuItem in _treeViewContexMenuItemsWithChangeableImage.Values)
                {
                    ContentMenuDef md = (ContentMenuDef) menuItem.Tag;
                    md.RemoveImageAndNameChangedEvents(UpdateMenuItemTitle, UpdateMenuItemIcon);
                }

                _treeViewContexMenuItemsWithChangeableImage.Clear();

                treeViewContextMenu.Items.Clear();
            }
        }

        private void SetTreeViewContextMenuItemChangedEvent(ContentMenuDef md, ToolStripItem menuItem)
        {
            lock (_treeViewContextMenuItemSync)
            {
                // As for the list menu, an empty id leaves the item untracked.
                Guid id = md.SetImageAndNameChangedEvents(UpdateMenuItemTitle, UpdateMenuItemIcon);

                if (id.IsEmpty())
                {
                    return;
                }

                menuItem.Tag = md;
                _treeViewContexMenuItemsWithChangeableImage[id] = menuItem;
            }
        }

        /// <summary>
        /// Builds a 32-bit, 16×16 list for the tree icons. The user's image key is cached against
        /// this new list before the list is installed on the tree.
        /// </summary>
        private void InitImageList()
        {
            var imageList = new ImageList
            {
                ColorDepth = ColorDepth.Depth32Bit,
                ImageSize = new Size(16, 16),
                TransparentColor = Color.White
            };
            imageList.Images.Add(GetImageKey(LogonDialog.AuthenticatedUserId, Contacts.Me.Image16(), imageList),
                Contacts.Me.Image16().Image);
            imageList.Add(Images16.Content);
            imageList.Add(Images16.WithoutMagnet);
            imageList.Add(Images16.Clipboard);
            imageList.Add(Images16.ClickFinder);
            imageList.Add(Images16.Rubberstamp);
            imageList.Add(Images16.Properties);
            imageList.Add(Images16.CubeGreen);
            imageList.Add(Images16.CubeBlue);
            imageList.Add(Images16.CubeGrey);
            imageList.Add(Images16.CubeYellow);
            imageList.Add(Images16.TreeItem);
            imageList.Add(Images16.Seperator);
            imageList.Add(Images16.PropGroup);
            imageList.Add(Images16.Magnet);
            imageList.Add(Images16.Folder);
            // The previous list is disposed before being replaced, so its images are not left
            // allocated.
            treeView.ImageList.TryDispose();
            treeView.ImageList = imageList;
        }

        /// <summary>
        /// After this, UpdateVisualStamp, AddToStampTree and UpdateTreeOnSubContentDeleted all
        /// treat the stamps as not loaded.
        /// </summary>
        private void ClearStamps()
        {
            lock (_stampsSync)
            {
                _stamps = null;
            }
        }

        private void UpdateDesktop()
        {
            FillTree(true, false, false, false, null, false);
        }

        /// <summary>
        /// Drops the stamp cache, then fills with the first four flags set.
        /// </summary>
        private void UpdateTree(bool showInToolbox = true)
        {
            ClearStamps();
            FillTree(true, true, true, true, null, showInToolbox);
        }

        /// <summary>
        /// Drops the stamp cache and this group's cached property groups, then fills with only the
        /// third flag set.
        /// </summary>
        private void UpdateStampTree()
        {
            ClearStamps();
            Cache.PropertyGroups.Remove(_groupId);
            FillTree(false, false, true, false, null, true);
        }

        private void RebuildClickFinder()
        {
            // The info box appears only when this group is active, the click finder area is shown
            // and a condition is selected; otherwise the rebuild runs silently.
            if (Program.MainForm.IsActiveGroup(_groupId) && _nodeArea == NodeArea.ClickFinder && _selectedCondition != null)
            {
                TorviviaMessageBox.ShowInfo("GroupControl.ClickFinderRebuildMessage", MessageBoxIcon.Asterisk);
            }
            FillClickFinderNodes();
        }

        /// <summary>
        /// Runs as a task. It stops if the click finder node is not in the tree, or if the service
        /// call fails or returns no conditions. An empty click finder node is built in one pass
        /// from the response; otherwise only conditions missing from _conditions are added, ordered
        /// by GetSort.
        /// </summary>
        private void AddClickFinderCondition(Guid[] conditionIds)
        {
            Tools.StartTask(() =>
            {
                if (!treeView.Nodes.Contains(_clickFinderNode))
                {
                    return;
                }

                var response = ServiceClient.TorviviaServiceClient.GetClickFinderConditionsById(
                    new GetClickFinderConditionsByIdArg { GroupId = GroupId, ConditionIds = conditionIds });
                if (response.Result != GetClickFinderConditionsByIdResult.Successfully || response.Conditions.IsNullOrEmpty())
                {
                    return;
                }

                lock (_clickFinderSync)
                {
                    if (_clickFinderNode.Nodes.IsNullOrEmpty())
                    {
                        ConditionNode.BuildTree(this, _clickFinderNode, response.Conditions, null, null, false);
                    }
                    else
                    {
                        Condition[] newConditions = response.Conditions
                            .Where(c => !_conditions.ContainsKey(c.Id))
                            .OrderBy(c => c.GetSort())
                            .ToArray();
                        foreach (Condition condition in newConditions)
                        {
                            ConditionNode.AddCondition(this, _clickFinderNode, condition);
                        }
                    }
                }
            }, false, null);
        }

        private void RemoveClickFinderCondition(Guid conditionId)
        {
            // Runs under the same lock as the additions, so a removal cannot interleave with a
            // build.
            Tools.StartTask(() =>
            {
                lock (_clickFinderSync)
                {
                    ConditionNode.RemoveCondition(this, conditionId);
                }
            }, false, null);
        }

        /// <summary>
        /// Depth-first search from the given node. When a branch's node matches, removal is invoked
        /// on the UI thread and its subtree is not searched further, but sibling branches are still
        /// visited.
        /// </summary>
        private void DeleteMagnetNode(TreeNode node, Guid magnetId)
        {
            if (node == null)
            {
                return;
            }

            var magnetNode = node as MagnetNode;
            if (magnetNode != null && magnetNode.Id == magnetId)
            {
                this.InvokeAction(node.Remove, false);
                return;
            }

            foreach (TreeNode childNode in node.Nodes)
            {
                DeleteMagnetNode(childNode, magnetId);
            }
        }

        /// <summary>
        /// A magnet id removes that magnet's node. A stamp id found in the loaded cache rebuilds
        /// the stamp tree. Any other id changes nothing. ClearStamps re-enters _stampsSync on the
        /// same thread, which Monitor permits.
        /// </summary>
        private void UpdateTreeOnSubContentDeleted(Guid subContentId)
        {
            lock (_stampsSync)
            {
                if (_magnetNodes.ContainsKey(subContentId))
                {
                    DeleteMagnetNode(_contentNode, subContentId);
                }
                else if (_stamps != null && _stamps.FindById(subContentId) != null)
                {
                    UpdateStampTree();
                }
            }
        }

        /// <summary>
        /// The new stamp is appended to the cache only when the cache is loaded; when it is null,
        /// the stamp is left for the next load. The node is then added and selected in either case.
        /// </summary>
        private void AddToStampTree(TorviviaStamp newStamp)
        {
            lock (_stampsSync)
            {
                if (_stamps != null)
                {
                    _stamps.Add(newStamp);
                }
            }

            var stampNode = new StampNode(newStamp, GetImageKey(newStamp.Id, newStamp.Image16()), this);
            _stampsNode.Add(stampNode);
            SelectNode(stampNode, ToolboxTab.None);
        }

        /// <summary>
        /// Returns whether the magnet found a home. A magnet whose parent differs from this node's
        /// id is passed down the children, and Any stops at the first subtree that accepts it. For
        /// example, a magnet with parent P passes through the content node and lands under the
        /// child whose Id is P; if no such node exists, it returns false and nothing is added. A
        /// magnet without a parent is added directly under the given node.
        /// </summary>
        private bool AddMagnetToTree(GroupControlNode node, TorviviaMagnet magnet)
        {
            if (magnet.ParentMagnetId.IsNotEmpty() && node.Id != magnet.ParentMagnetId)
            {
                return node.Nodes.OfType<GroupControlNode>().Any(child => AddMagnetToTree(child, magnet));
            }

            MagnetNode magnetNode;
            using (treeView.GetUpdateSuspender())
            {
                // A known magnet keeps its node and only gets the new data, which avoids duplicate
                // nodes.
                if (_magnetNodes.TryGetValue(magnet.Id, out magnetNode))
                {
                    magnetNode.Magnet = magnet;
                }
                else
                {
                    magnetNode = new MagnetNode(magnet, GetImageKey(magnet.Id, magnet.Image16()), this);
                    // _ignoreExpandSelection is true only while the new node is added and its
                    // parent expanded.
                    _ignoreExpandSelection = true;
                    node.Add(magnetNode);
                    node.Expand();
                    _ignoreExpandSelection = false;
                }
                UpdateMagnetIcon(magnet.Id);
            }
            return true;
        }

        private void AddMagnetToTree(TorviviaMagnet magnet)
        {
            AddMagnetToTree(_contentNode, magnet);
        }

        /// <summary>
        /// The lookup counts as loaded only when the service succeeds with exactly one magnet. If
        /// the toolbox currently shows that magnet, it is reopened with the fresh data.
        /// </summary>
        private void AddMagnetToTree(Guid magnetId)
        {
            var response = ServiceClient.TorviviaServiceClient.GetMagnetsByIds(new GetMagnetsByIdsArg(new[] { magnetId }));
            if (response.Result == GetMagnetsByIdsResult.Successfully && response.Magnets.Length == 1)
            {
                TorviviaMagnet magnet = response.Magnets[0];
                AddMagnetToTree(magnet);
                if (Program.MainForm.Toolbox.ContentId == magnetId)
                {
                    Program.MainForm.Toolbox.Show(magnet, null, true, ToolboxTab.None, false, null);
                }
            }
            else
            {
                new TorviviaClientException("Error loading new magnet. Result: " + response.Result, true);
            }
        }

        /// <summary>
        /// stampIds must be sorted ascending, because membership is tested with BinarySearch.
        /// Matching loaded stamps get the new flag and lose any temporary visual stamp definition.
        /// The toolbox tab is rebuilt only for a stamp it is currently showing.
        /// </summary>
        private void UpdateVisualStamp(List<Guid> stampIds, bool visualStampExists)
        {
            if (_stamps == null)
            {
                return;
            }

            List<TorviviaStamp> stamps = _stamps.FindAll(st => stampIds.BinarySearch(st.Id) >= 0);
            stamps.ForEach(stamp =>
            {
                stamp.VisualStampDefExists = visualStampExists;
                stamp.TemporaryVisualStampDef = null;
                if (Program.MainForm.Toolbox.ContentId == stamp.Id)
                {
                    Program.MainForm.Toolbox.RebuildVisualStampDefTab();
                }
            });
        }

        #region fields

        private readonly MainNode _desktopNode;
        private readonly MainNode _contentNode;
        private readonly MainNode _notAssignedContentNode;
        private readonly MainNode _clipboardNode;
        private readonly MainNode _stampManagementNode;
        private readonly MainNode _stampsNode;
        private readonly MainNode _fieldsNode;
        private readonly MainNode _clickFinderNode;
        private readonly ValueWithKeyCollection<NodeArea, MainNode> _mainNodes;
        /// <summary>
        /// Starts in the Content area, matching the node selected by the constructor.
        /// </summary>
        private NodeArea _nodeArea = NodeArea.Content;
        /// <summary>
        /// Setting this ends the constructor's polling thread at its next check.
        /// </summary>
        private bool _closing;
        private bool _ignoreExpandSelection;
        private Guid? _selectedMagnetId;
        private readonly Guid _groupId;
        private Condition _selectedCondition;
        private long _notAssignedContentCount;
        private readonly PersonalDesktopDataRowRepository _desktopDataRowRepository;
        private BranchId _currentClickFinderBranchId;
        private Guid[] _currentClickFinderBranchIds;
        private TreeNode _lastDragDropNode;
        private long _lastDragDropNodeExpandTime;
        private bool _settingViewType;
        private readonly object _contentSync = new object();
        /// <summary>
        /// Guards _nextShowContentCall and _lastShowContentRequest, which the polling thread reads.
        /// </summary>
        private readonly object _delayedShowContentSync = new object();
        /// <summary>
        /// DateTime.MaxValue in either timestamp means nothing is pending, because both polling
        /// comparisons are false against it.
        /// </summary>
        private DateTime _nextShowContentCall = DateTime.MaxValue;
        private DateTime _lastShowContentRequest = DateTime.MaxValue;
        private IContainer components;
        private PictureBox headerIcon;
        private FlexLabel headerLabel;
        private TreeViewEx treeView;
        private ContextMenuStrip contentListViewContextMenu;
        private TableLayoutPanel headerPanel;
        private FlatButton searchButton;
        private ToolStripEx navigationToolStrip;
        private TorviviaCloseButton closeIcon;
        private ContextMenuStrip treeViewContextMenu;
        private TorviviaContentDataView contentDataView;
        #endregion

        #endregion

        #endregion
    }

}
