/*
 * Hosts one open group as a docked panel with a header, a breadcrumb strip, a tree of areas and
 * magnets on the left and a paged content list on the right. The static methods keep a registry of
 * open dialogs keyed by group id. Each one looks up the dialog, moves the call onto that dialog's
 * UI thread with Invoke when needed, and forwards it to the matching instance method. Tree
 * refreshes go through FillTree, which rebuilds the requested branches, picks the node to select
 * again and lets TreeViewAfterSelect rebuild the breadcrumb and context menu. NodeSelected sets
 * the area and magnet state that ShowContent reads to load the list. Event subscriptions made in
 * the constructor and in the node constructors are removed again by the node Clear overrides and
 * by Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.TSCollections.Generic;
using JetBrains.ReSharper.Annotations;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using StringResources = LorvoMex.ResourceStrings;

namespace Torvivia.WindowsClient
{
    public sealed partial class GroupDialog : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Registry of open dialogs, one per group id. The static ShowGroup and
        /// SelectCheckedOutContent add an entry only after the constructor returns, and Close
        /// removes its own entry. Loops over the values therefore work on a copy, because a dialog
        /// they call may remove itself while they run.
        /// </summary>
        private static readonly Dictionary<Guid, GroupDialog> Dialogs = new Dictionary<Guid, GroupDialog>();
        /// <summary>
        /// Shared empty arrays are handed out instead of null, so callers can take Length and
        /// iterate without a null check.
        /// </summary>
        private static readonly ITorviviaContent[] NoContent = new ITorviviaContent[0];
        private static readonly TorviviaStamp[] NoStamps = new TorviviaStamp[0];

        #region GroupDialogExtensions

        /// <summary>
        /// Does nothing when the group has no open dialog. Close touches controls, so a call from
        /// another thread runs it through Invoke on the dialog's own thread.
        /// </summary>
        internal static void CloseGroup(Guid groupId)
        {
            GroupDialog dlg;
            if (!Dialogs.TryGetValue(groupId, out dlg))
                return;
            if (dlg.InvokeRequired)
            {
                dlg.Invoke(new Action(dlg.Close));
                return;
            }
            dlg.Close();
        }

        /// <summary>
        /// An open dialog is reused and only re-selects the requested magnet. Otherwise a new
        /// dialog is built under a wait cursor. Its constructor already loads and shows the group,
        /// and the registry entry is written only after that, so GroupIsOpen stays false for this
        /// group during construction.
        /// </summary>
        internal static void ShowGroup(Guid groupId, Guid? selectedMagnetId = null)
        {
            GroupDialog dlg;
            if (Dialogs.TryGetValue(groupId, out dlg))
            {
                if (dlg.InvokeRequired)
                {
                    dlg.Invoke(new Action<Guid?>(dlg.ShowGroup), new object[] { selectedMagnetId });
                    return;
                }
                dlg.ShowGroup(selectedMagnetId);
                return;
            }
            using (new WaitCursor())
                Dialogs[groupId] = new GroupDialog(groupId, selectedMagnetId);
        }

        internal static bool GroupIsOpen(Guid groupId)
        {
            return Dialogs.ContainsKey(groupId);
        }

        /// <summary>
        /// Sends the changed ids to every open dialog. Each dialog reloads only what it currently
        /// holds among those ids: its list items, its magnet nodes and its cached stamps. The
        /// values are copied first, so a dialog that closes during an Invoke cannot disturb the
        /// loop.
        /// </summary>
        internal static void UpdateContent(Guid[] contentIds)
        {
            foreach (GroupDialog dlg in new List<GroupDialog>(Dialogs.Values))
            {
                if (dlg.InvokeRequired)
                {
                    dlg.Invoke(new Action<Guid[]>(dlg.DoUpdateContent), new object[] { contentIds });
                    continue;
                }
                dlg.DoUpdateContent(contentIds);
            }
        }

        /// <summary>
        /// Only dialogs whose group is in groupIds are refreshed. Each rebuilds its whole tree and
        /// then reloads its current list page, in that order, because ShowContent reads the
        /// selection state that UpdateTree restores. The returned ids are the listed content of all
        /// those dialogs in sequence. The capacity assumes 50 per dialog, which is the page size
        /// used by ShowContent.
        /// </summary>
        internal static Guid[] UpdateContentList(Guid[] groupIds)
        {
            List<Guid> fillIds = new List<Guid>(Dialogs.Count * 50);
            foreach (GroupDialog dlg in new List<GroupDialog>(Dialogs.Values))
            {
                if (Array.IndexOf(groupIds, dlg._groupId) < 0)
                    continue;
                if (dlg.InvokeRequired)
                {
                    dlg.Invoke(new Action(dlg.UpdateTree));
                    fillIds.AddRange((Guid[])dlg.Invoke(new Func<Guid[]>(dlg.ShowContent)));
                    continue;
                }
                dlg.UpdateTree();
                fillIds.AddRange(dlg.ShowContent());
            }
            return fillIds.ToArray();
        }

        /// <summary>
        /// Rebuilds only the magnet branch, and only when the group is open.
        /// </summary>
        internal static void UpdateMagnetTree(Guid groupId)
        {
            GroupDialog dlg;
            if (!Dialogs.TryGetValue(groupId, out dlg))
                return;
            if (dlg.InvokeRequired)
            {
                dlg.Invoke(new Action(dlg.UpdateMagnetTree));
                return;
            }
            dlg.UpdateMagnetTree();
        }

        /// <summary>
        /// Drops the cached stamps and rebuilds the stamp and field branches of an open group.
        /// </summary>
        internal static void UpdateStampTree(Guid groupId)
        {
            GroupDialog dlg;
            if (!Dialogs.TryGetValue(groupId, out dlg))
                return;
            if (dlg.InvokeRequired)
            {
                dlg.Invoke(new Action(dlg.UpdateStampTree));
                return;
            }
            dlg.UpdateStampTree();
        }

        /// <summary>
        /// Appends the new stamp to the open dialog's cache and selects it in the rebuilt tree,
        /// which also shows it in the toolbox.
        /// </summary>
        internal static void UpdateStampTree(Guid groupId, TorviviaStamp newStamp)
        {
            GroupDialog dlg;
            if (!Dialogs.TryGetValue(groupId, out dlg))
                return;
            if (dlg.InvokeRequired)
            {
                dlg.Invoke(new Action<TorviviaStamp>(dlg.UpdateStampTree), new object[] { newStamp });
                return;
            }
            dlg.UpdateStampTree(newStamp);
        }

        /// <summary>
        /// Returns the match from the first open dialog of the group. It is null when the group is
        /// not open or when no magnet, cached stamp or listed item has the id.
        /// </summary>
        internal static TorviviaContent GetContentById(Guid groupId, Guid id)
        {
            return (from dlg in new List<GroupDialog>(Dialogs.Values)
                    where dlg._groupId == groupId
                    select dlg.InvokeRequired
                               ? (TorviviaContent)dlg.Invoke(new Func<Guid, TorviviaContent>(dlg.GetContentById), new object[] { id })
                               : dlg.GetContentById(id)).FirstOrDefault();
        }

        /// <summary>
        /// FirstOrDefault makes this false when no dialog for the group is open.
        /// </summary>
        internal static bool HasArchivedContent(Guid groupId)
        {
            return (from dlg in new List<GroupDialog>(Dialogs.Values)
                    where dlg._groupId == groupId
                    select dlg.InvokeRequired
                               ? (bool)dlg.Invoke(new Func<bool>(dlg.HasArchivedContent))
                               : dlg.HasArchivedContent()
                        ).FirstOrDefault();
        }

        /// <summary>
        /// Opens a dialog for the group if needed, as long as Groups knows the group. An unknown
        /// group is ignored silently. The dialog then switches to the desktop area, if allowed, and
        /// selects the item.
        /// </summary>
        internal static void SelectCheckedOutContent(Guid contentId, Guid groupId)
        {
            GroupDialog dlg;
            if (!Dialogs.TryGetValue(groupId, out dlg))
            {
                if (!Groups.Instance.Exists(groupId))
                    return;
                using (new WaitCursor())
                    Dialogs[groupId] = dlg = new GroupDialog(groupId, null);
            }
            if (dlg.InvokeRequired)
            {
                dlg.Invoke(new Action<Guid>(dlg.SelectCheckedOutContent), new object[] { contentId });
                return;
            }
            dlg.SelectCheckedOutContent(contentId);
        }

        /// <summary>
        /// When the group is not open, the magnets come straight from the server, and a failed or
        /// null answer gives the shared empty array. When it is open, the answer is the Magnet
        /// objects of the current tree nodes, with no server call.
        /// </summary>
        [NotNull]
        internal static TorviviaMagnet[] GetMagnets(Guid groupId)
        {
            GroupDialog dlg;
            if (!Dialogs.TryGetValue(groupId, out dlg))
            {
                var response = Tools.ServiceClient.GetMagnets(new GetMagnetsArg { GroupId = groupId });
                return response.Result == Result.Success ? response.Magnets ?? TorviviaMagnet.EmptyArray : TorviviaMagnet.EmptyArray;
            }
            if (dlg.InvokeRequired)
                return (TorviviaMagnet[])dlg.Invoke(new Func<TorviviaMagnet[]>(dlg.GetMagnets));
            return dlg.GetMagnets();
        }

        /// <summary>
        /// Same pattern as GetMagnets. An open dialog answers from its lazily loaded stamp cache,
        /// and otherwise the server is asked, with the empty array on failure.
        /// </summary>
        [NotNull]
        internal static TorviviaStamp[] GetStamps(Guid groupId)
        {
            GroupDialog dlg;
            if (!Dialogs.TryGetValue(groupId, out dlg))
            {
                var response = Tools.GetStamps(new GetStampsArg { GroupId = groupId });
                return response.Result == Result.Success ? response.Stamps ?? NoStamps : NoStamps;
            }
            if (dlg.InvokeRequired)
                return (TorviviaStamp[])dlg.Invoke(new Func<TorviviaStamp[]>(dlg.GetStamps));
            return dlg.GetStamps();
        }

        /// <summary>
        /// Closes every open dialog. ToArray is needed because each Close removes its entry from
        /// Dialogs while the loop runs.
        /// </summary>
        internal static void ResetResources()
        {
            foreach (GroupDialog dlg in Dialogs.Values.ToArray())
            {
                if (dlg.InvokeRequired)
                {
                    dlg.Invoke(new Action(dlg.Close));
                    continue;
                }
                dlg.Close();
            }
        }

        #endregion

        #region Pan items

        /// <summary>
        /// Lock taken around rebuilding and reading the magnet and stamp node collections. It
        /// covers FillMagnetNodes, the name and icon updates, GetMagnets and UpdateMagnets.
        /// </summary>
        private readonly object _nodesSync = new object();

        /// <summary>
        /// Fixed top-level nodes, created once in the constructor and reused on every refill. The
        /// desktop node and the stamp management node are attached to the tree only while the user
        /// holds the editor or designer role.
        /// </summary>
        private readonly MainNode _desktopNode;
        private readonly MainNode _contentNode;
        private readonly MainNode _notAssignedContentNode;
        private readonly MainNode _trashNode;
        private readonly MainNode _stampManagementNode;
        private readonly MainNode _stampsNode;
        private readonly MainNode _fieldsNode;
        /// <summary>
        /// Main nodes keyed by NodeArea, used to find the node to select again after a refill. The
        /// not-assigned node is left out because it shares the Content area with the content node.
        /// </summary>
        private readonly ValueWithKeyCollection<NodeArea, MainNode> _mainNodes;
        /// <summary>
        /// Magnet nodes keyed by magnet id. FillMagnetNodes adds them after each pass and
        /// MagnetNode.Clear removes them. Stamp nodes, by contrast, register themselves in their
        /// constructor.
        /// </summary>
        private readonly ValueWithKeyCollection<Guid, MagnetNode> _magnetNodes = new ValueWithKeyCollection<Guid, MagnetNode>();
        private readonly ValueWithKeyCollection<Guid, StampNode> _stampNodes = new ValueWithKeyCollection<Guid, StampNode>();
        private readonly ValueWithKeyCollection<Guid, FieldNode> _fieldNodes = new ValueWithKeyCollection<Guid, FieldNode>();
        private readonly Guid _groupId;

        /// <summary>
        /// Maps a content id to its key in the tree's ImageList, so each image is added only once.
        /// The user's id is preset to the desktop key that the default constructor puts into the
        /// ImageList.
        /// </summary>
        private readonly Dictionary<Guid, string> _imageKeyById = new Dictionary<Guid, string> { { LogonDialog.AuthenticatedUserId, "desktop" } };

        /// <summary>
        /// Null means all content of the group, Guid.Empty means content without a magnet, and any
        /// other value is one magnet. Together with _nodeArea it decides what ShowContent loads.
        /// </summary>
        private Guid? _selectedMagnetId;
        private NodeArea _nodeArea = NodeArea.Content;
        /// <summary>
        /// Number of items without a magnet from the last count request. A positive value keeps the
        /// not-assigned node in the tree.
        /// </summary>
        private int _notAssignedContentCount;
        /// <summary>
        /// Zero-based page index. _lastPage is the zero-based index of the last page, derived from
        /// the server's total count.
        /// </summary>
        private int _pageNo;
        private int _lastPage;
        private ListViewViewType _viewType;
        /// <summary>
        /// Items currently in the list. It stays null until the first ShowContent, and the ViewType
        /// setter checks for that before refilling.
        /// </summary>
        private ITorviviaContent[] _actualContent;
        /// <summary>
        /// Position of the last single-click mouse-down and a flag for a following double click.
        /// ContentsListViewMouseUp uses both to tell a plain click on empty space apart from a drag
        /// or a double click.
        /// </summary>
        private Point _mouseDownPosition;
        private bool _secondClick;

        private enum SubNodeType
        {
            NotAssignedContent
        }

        /// <summary>
        /// Lets NavButtonClicked get the node behind either kind of breadcrumb button.
        /// </summary>
        private interface IItemWithNode
        {
            GroupDialogNode Node { get; }
        }

        /// <summary>
        /// Entry for one child node in a parent's breadcrumb drop-down. Ampersands are doubled so
        /// the ToolStrip shows them as text instead of as a mnemonic marker. The width is measured
        /// against a large proposed size so the text is not cut off.
        /// </summary>
        private sealed class ButtonWithNode : ToolStripButton, IItemWithNode
        {
            private readonly GroupDialogNode _node;

            public ButtonWithNode(string text, Image image, GroupDialogNode node, EventHandler onClick)
                : base(text.Replace("&", "&&"), image)
            {
                _node = node;
                Click += onClick;
                Width = GetPreferredSize(new Size(1024, 768)).Width;
                AutoToolTip = false;
            }

            public GroupDialogNode Node { get { return _node; } }
        }

        /// <summary>
        /// Breadcrumb item for one node. Clicking the button part navigates to the node, and the
        /// arrow opens the node's children.
        /// </summary>
        private sealed class SplitButtonWithNode : ToolStripSplitButton, IItemWithNode
        {
            private readonly GroupDialogNode _node;
            private readonly int _dropDownButtonWidth;

            public SplitButtonWithNode(string text, Image image, GroupDialogNode node, EventHandler onClick)
                : base(text.Replace("&", "&&"), image)
            {
                _node = node;
                ButtonClick += onClick;
                // The default arrow width is kept and the arrow is hidden by setting the width to
                // zero. Add and Insert restore the width when the first child arrives, so leaf
                // nodes appear as plain buttons.
                _dropDownButtonWidth = DropDownButtonWidth;
                DropDownButtonWidth = 0;
                AutoToolTip = false;
            }

            public GroupDialogNode Node { get { return _node; } }

            public void Add(ButtonWithNode button)
            {
                DropDownItems.Add(button);
                DropDownButtonWidth = _dropDownButtonWidth;
            }

            public void Insert(int index, ButtonWithNode button)
            {
                DropDownItems.Insert(index, button);
                DropDownButtonWidth = _dropDownButtonWidth;
            }

            public void Remove(ButtonWithNode button)
            {
                DropDownItems.Remove(button);
            }
        }

        /// <summary>
        /// Tree node that also owns its two breadcrumb items: SplitButton when the node itself is
        /// on the strip, and Button when it is listed in its parent's drop-down. Add, Insert and
        /// Remove change the child nodes and the drop-down together, so both stay in the same
        /// order. The two key interfaces let keyed collections index nodes by id or by area.
        /// </summary>
        private abstract class GroupDialogNode : TreeNode, IImmutableKey<Guid>, IImmutableKey<NodeArea>
        {
            public readonly NodeArea NodeArea;
            private readonly IContentBase _content;
            public readonly SplitButtonWithNode SplitButton;
            public readonly ButtonWithNode Button;

            protected GroupDialogNode(string text, string imageKey, NodeArea nodeArea, EventHandler onClick, IContentBase content = null, Image image = null, Image defaultImage = null)
                : base(text)
            {
                ImageKey = imageKey;
                SelectedImageKey = imageKey;
                NodeArea = nodeArea;
                _content = content;
                // An explicit image wins. Otherwise the image is looked up by key, with
                // defaultImage as the fallback. Both items get the same image.
                SplitButton = new SplitButtonWithNode(text, image ?? GlobalImageLists.GetImage16(imageKey, defaultImage), this, onClick);
                Button = new ButtonWithNode(text, image ?? GlobalImageLists.GetImage16(imageKey, defaultImage), this, onClick);
            }

            public abstract Guid Id { get; }

            public void Add(GroupDialogNode node)
            {
                Nodes.Add(node);
                SplitButton.Add(node.Button);
            }

            public void Insert(int index, GroupDialogNode node)
            {
                Nodes.Insert(index, node);
                SplitButton.Insert(index, node.Button);
            }

            public void Remove(GroupDialogNode node)
            {
                Nodes.Remove(node);
                SplitButton.Remove(node.Button);
            }

            /// <summary>
            /// Recurses first, so each descendant's override runs before the children are dropped.
            /// That override unsubscribes events and removes the node from its keyed collection.
            /// </summary>
            public virtual void Clear()
            {
                foreach (GroupDialogNode n in Nodes)
                    n.Clear();
                Nodes.Clear();
                SplitButton.DropDownItems.Clear();
            }

            /// <summary>
            /// Object shown in the toolbox and used to build the context menu. The base returns the
            /// content passed at construction, that is the magnet or the stamp, or null when none
            /// was given.
            /// </summary>
            public virtual IContentBase ToolboxItem
            {
                get
                {
                    return _content;
                }
            }

            Guid IImmutableKey<Guid>.ImmutableKey
            {
                get
                {
                    return Id;
                }
            }

            NodeArea IImmutableKey<NodeArea>.ImmutableKey
            {
                get
                {
                    return NodeArea;
                }
            }
        }

        /// <summary>
        /// Fixed area node. Its Id is always Guid.Empty, and each read of ToolboxItem builds a
        /// fresh toolbox object for the node's area.
        /// </summary>
        private class MainNode : GroupDialogNode
        {
            protected readonly Guid GroupId;

            public MainNode(
                string text, string imageKey, NodeArea nodeArea, Guid groupId, EventHandler onClick,
                Image image = null, Image defaultImage = null)
                : base(text, imageKey, nodeArea, onClick, image: image, defaultImage: defaultImage)
            {
                GroupId = groupId;
            }

            public override Guid Id
            {
                get
                {
                    return Guid.Empty;
                }
            }

            public override IContentBase ToolboxItem
            {
                get
                {
                    // Maps the area to its toolbox object. The desktop entry comes from the
                    // personal desktop cache and can be null. An area not listed throws
                    // NotSupportedException.
                    switch (NodeArea)
                    {
                        case NodeArea.Desktop:
                            return PersonalDesktop.AllContents.GetGroup(GroupId);
                        case NodeArea.Content:
                            return new RootOfGroup(GroupId);
                        case NodeArea.Trash:
                            return new RecycleBin(GroupId);
                        case NodeArea.StampsManagement:
                            return new StampsManagement(GroupId);
                        case NodeArea.Stamps:
                            return new StampsOfGroup(GroupId);
                        case NodeArea.Fields:
                            return new FieldsOfGroup(GroupId);
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
        }

        /// <summary>
        /// Child of an area node that stands for a filtered view. Its toolbox object is chosen by
        /// the sub-type, not by the area.
        /// </summary>
        private sealed class SubMainNode : MainNode
        {
            private readonly SubNodeType _subNodeType;

            public SubMainNode(
                string text, string imageKey, NodeArea nodeArea, SubNodeType subNodeType, Guid groupId, EventHandler onClick,
                Image image = null, Image defaultImage = null)
                : base(text, imageKey, nodeArea, groupId, onClick, image: image, defaultImage: defaultImage)
            {
                _subNodeType = subNodeType;
            }

            public override IContentBase ToolboxItem
            {
                get
                {
                    switch (_subNodeType)
                    {
                        case SubNodeType.NotAssignedContent:
                            return new NotAssignedContentOfGroup(GroupId);
                        default:
                            throw new NotSupportedException();
                    }
                }
            }
        }

        /// <summary>
        /// Magnet is a mutable field so that UpdateMagnets can swap in a reloaded object without
        /// rebuilding the tree. The constructor subscribes to the magnet's name and icon events.
        /// Clear undoes those subscriptions and removes the node from _magnetNodes.
        /// </summary>
        private sealed class MagnetNode : GroupDialogNode
        {
            public TorviviaMagnet Magnet;
            private readonly GroupDialog _groupDialog;

            public MagnetNode(TorviviaMagnet magnet, string imageKey, GroupDialog groupDialog)
                : base(magnet.Name, imageKey, NodeArea.Content, groupDialog.NavButtonClicked, magnet, magnet.Image16())
            {
                Magnet = magnet;
                _groupDialog = groupDialog;
                ContentEventHolder mh = ContentEventHolder.Get(magnet.Id);
                mh.NameChanged += groupDialog.UpdateMagnetName;
                mh.IconChanged += groupDialog.UpdateMagnetIcon;
            }

            public override void Clear()
            {
                ContentEventHolder mh = ContentEventHolder.Get(Magnet.Id);
                mh.NameChanged -= _groupDialog.UpdateMagnetName;
                mh.IconChanged -= _groupDialog.UpdateMagnetIcon;
                _groupDialog._magnetNodes.Remove(this);
                base.Clear();
            }

            public override Guid Id
            {
                get
                {
                    return Magnet.Id;
                }
            }
        }

        /// <summary>
        /// Unlike MagnetNode, a stamp node registers itself in _stampNodes as soon as it is built.
        /// Clear unregisters it and drops its event handlers.
        /// </summary>
        private sealed class StampNode : GroupDialogNode
        {
            private readonly Guid _id;
            private readonly GroupDialog _groupDialog;

            public StampNode(TorviviaStamp stamp, string imageKey, GroupDialog groupDialog)
                : base(stamp.Name, imageKey, NodeArea.Stamps, groupDialog.NavButtonClicked, stamp, stamp.Image16())
            {
                _id = stamp.Id;
                _groupDialog = groupDialog;
                ContentEventHolder ch = ContentEventHolder.Get(stamp.Id);
                ch.NameChanged += groupDialog.UpdateStampName;
                ch.IconChanged += groupDialog.UpdateStampIcon;
                groupDialog._stampNodes.Add(this);
            }

            public override void Clear()
            {
                ContentEventHolder ch = ContentEventHolder.Get(_id);
                ch.NameChanged -= _groupDialog.UpdateStampName;
                ch.IconChanged -= _groupDialog.UpdateStampIcon;
                _groupDialog._stampNodes.Remove(this);
                base.Clear();
            }

            public override Guid Id
            {
                get
                {
                    return _id;
                }
            }
        }

        private sealed partial class FieldNode : GroupDialogNode
        {
            /// <summary>
            /// Its Id is the property definition's id. Clear removes the node from _fieldNodes
            /// before clearing its children.
            /// </summary>
            private readonly PropertyDefinition _propDef;
            private readonly GroupDialog _groupDialog;

            public override void Clear()
            {
                _groupDialog._fieldNodes.Remove(this);
                base.Clear();
            }

            public override Guid Id
            {
                get
                {
                    return _propDef.Id;
                }
            }
        }

        /// <summary>
        /// Guards the tracked menu items. The title and icon callbacks can fire while the menu is
        /// being cleared or rebuilt.
        /// </summary>
        private readonly object _contextMenuItemSync = new object();
        /// <summary>
        /// Menu items whose title or icon follow content changes, keyed by the id returned from
        /// SetImageAndNameChangedEvents.
        /// </summary>
        private readonly Dictionary<Guid, ToolStripItem> _contexMenuItemsWithChangeableImage = new Dictionary<Guid, ToolStripItem>();
        private readonly object _contentSync = new object();
        private readonly object _stampsSync = new object();
        /// <summary>
        /// Lazily loaded stamp cache, guarded by _stampsSync. Null means the next GetStamps call
        /// loads it from the server again.
        /// </summary>
        private List<TorviviaStamp> _stamps;
        /// <summary>
        /// Once set to true it stays true, so later calls to HasArchivedContent skip the scan of
        /// the list.
        /// </summary>
        private bool _hasArchivedContent;

        #endregion

        #region Construction

        /// <summary>
        /// Builds the controls and the tree's ImageList. The main constructor chains here first,
        /// because its nodes refer to the image keys added below.
        /// </summary>
        private GroupDialog()
        {
            InitializeComponent();
            closeIcon.Image = GlobalImageLists.GetImage7("group_close_inactive", Images7.GroupCloseBoxInactive);
            closeIcon.MouseHover += (sender, args) => closeIcon.Image = GlobalImageLists.GetImage7("group_close_active", Images7.GroupCloseBoxActive);
            closeIcon.MouseLeave += (sender, args) => closeIcon.Image = GlobalImageLists.GetImage7("group_close_inactive", Images7.GroupCloseBoxInactive);
            closeIcon.Click += (sender, args) => Close();
            firstPageButton.Image = GlobalImageLists.GetImage16("navigate_beginning", Images16.NavigateBeginning);
            lastPageButton.Image = GlobalImageLists.GetImage16("navigate_end", Images16.NavigateEnd);
            nextPageButton.Image = GlobalImageLists.GetImage16("navigate_right", Images16.NavigateRight);
            prevPageButton.Image = GlobalImageLists.GetImage16("navigate_left", Images16.NavigateLeft);
            nextPageButton.Text = StringResources.Get("ButtonText.NextPage");
            prevPageButton.Text = StringResources.Get("ButtonText.PrevPage");
            // Columns 1 and 3 become fixed widths, taken from the buttons' preferred size after
            // the localized text is set, plus 8 pixels. For example, a preferred width of 72 gives
            // an 80-pixel column.
            ColumnStyle columnStyle = bottomPanel.ColumnStyles[1];
            columnStyle.SizeType = SizeType.Absolute;
            columnStyle.Width = prevPageButton.PreferredSize.Width + 8;
            columnStyle = bottomPanel.ColumnStyles[3];
            columnStyle.SizeType = SizeType.Absolute;
            columnStyle.Width = nextPageButton.PreferredSize.Width + 8;
            Dock = DockStyle.Fill;
            // The tree shows 32-bit 16x16 images. The keys added next are the image keys that the
            // main constructor gives its area nodes.
            treeView.ImageList = new ImageList
                                     {
                                         ColorDepth = ColorDepth.Depth32Bit,
                                         ImageSize = new Size(16, 16),
                                         TransparentColor = Color.White
                                     };
            treeView.ImageList.Images.Add("desktop", Contacts.Me.Image16());
            treeView.ImageList.Images.Add("content", GlobalImageLists.GetImage16("content", Images16.Content));
            treeView.ImageList.Images.Add("withoutmagnet", GlobalImageLists.GetImage16("withoutmagnet", Images16.WithoutMagnet));
            treeView.ImageList.Images.Add("trash", GlobalImageLists.GetImage16("trash", Images16.Trash));
            treeView.ImageList.Images.Add("rubberstamp", GlobalImageLists.GetImage16("rubberstamp", Images16.Rubberstamp));
            treeView.ImageList.Images.Add("properties", GlobalImageLists.GetImage16("properties", Images16.Properties));
            treeView.ImageList.Images.Add("cube_green", GlobalImageLists.GetImage16("cube_green", Images16.CubeGreen));
        }

        /// <summary>
        /// Builds the area nodes, loads the whole tree, selects the requested magnet, shows the
        /// dialog and then subscribes to the group and user events. Close removes those
        /// subscriptions again.
        /// </summary>
        private GroupDialog(Guid groupId, Guid? selectedMagnetId)
            : this()
        {
            _groupId = groupId;
            _desktopNode = new MainNode(
                StringResources.Get("GroupDialog.Desktop"), "desktop", NodeArea.Desktop, groupId, NavButtonClicked,
                image: Contacts.Me.Image16());
            _contentNode = new MainNode(
                StringResources.Get("GroupDialog.ContentAll"), "content", NodeArea.Content, groupId, NavButtonClicked,
                defaultImage: Images16.Content);
            _notAssignedContentNode = new SubMainNode(StringResources.Get("GroupDialog.NotAssignedContent"),
                "withoutmagnet", NodeArea.Content, SubNodeType.NotAssignedContent, groupId, NavButtonClicked,
                defaultImage: Images16.WithoutMagnet);
            _trashNode = new MainNode(
                StringResources.Get("GroupDialog.Trash"), "trash", NodeArea.Trash, groupId, NavButtonClicked,
                defaultImage: Images16.Trash);
            _stampManagementNode = new MainNode(
                StringResources.Get("GroupDialog.StampsManagement"), "rubberstamp", NodeArea.StampsManagement, groupId, NavButtonClicked,
                defaultImage: Images16.Rubberstamp);
            _stampsNode = new MainNode(
                StringResources.Get("GroupDialog.Stamps"), "rubberstamp", NodeArea.Stamps, groupId, NavButtonClicked,
                defaultImage: Images16.Rubberstamp);
            _fieldsNode = new MainNode(
                StringResources.Get("GroupDialog.Fields"), "properties", NodeArea.Fields, groupId, NavButtonClicked,
                defaultImage: Images16.Properties);
            // Each area appears once as a key. The not-assigned node is left out because it shares
            // the Content area.
            _mainNodes = new ValueWithKeyCollection<NodeArea, MainNode>
            {
                _desktopNode, 
                _contentNode, 
                _trashNode,
                _stampManagementNode, 
                _stampsNode, 
                _fieldsNode
            };
            // The stamps and fields nodes hang only under stamp management, so they appear in the
            // tree only while that node is attached.
            _stampManagementNode.Add(_stampsNode);
            _stampManagementNode.Add(_fieldsNode);

            // Only content and trash are attached unconditionally. The desktop node and the stamp
            // management node are added or removed by role in SetDesktopNode and
            // SetStampsManagementNode.
            treeView.Nodes.Add(_contentNode);
            treeView.Nodes.Add(_trashNode);

            // Selecting the content node first gives FillTree an area node to restore from when no
            // magnet is requested.
            treeView.SelectedNode = _contentNode;
            UpdateTree();
            ShowGroup(selectedMagnetId);
            Show();

            ContentEventHolder gh = ContentEventHolder.Get(groupId);
            gh.NameChanged += UpdateGroupName;
            gh.IconChanged += UpdateGroupIcon;

            ContentEventHolder uh = ContentEventHolder.Get(LogonDialog.AuthenticatedUserId);
            uh.IconChanged += UpdateUserIcon;

            GroupEventHolder ge = GroupEventHolder.Get(groupId);
            ge.GroupChanged += GroupChanged;
        }

        #endregion

        #region Trees and Lists

        /// <summary>
        /// Drops the stamp cache so the full rebuild also loads the stamps again from the server.
        /// </summary>
        private void UpdateTree()
        {
            _stamps = null;
            FillTree(true, true, true, true);
        }

        /// <summary>
        /// Rebuilds only the magnet branch. The stamp cache stays valid.
        /// </summary>
        private void UpdateMagnetTree()
        {
            const bool updateMagnets = true;
            FillTree(updateMagnets: updateMagnets);
        }

        private void UpdateStampTree()
        {
            _stamps = null;
            const bool updateStamps = true;
            FillTree(updateStamps: updateStamps);
        }

        /// <summary>
        /// The new stamp is appended only when the cache is already loaded. A null cache is fetched
        /// from the server on the next GetStamps call, so the stamp will be included then.
        /// </summary>
        private void UpdateStampTree(TorviviaStamp newStamp)
        {
            lock (_stampsSync)
            {
                if (_stamps != null)
                    _stamps.Add(newStamp);
            }
            const bool updateStamps = true;
            FillTree(updateStamps: updateStamps, selectedStamp: newStamp);
        }

        /// <summary>
        /// Rebuilds the chosen branches inside BeginUpdate and EndUpdate. The selection is read
        /// before the rebuild, because the rebuild replaces node objects. The equivalent node is
        /// then found again by magnet id, stamp id, field id or area.
        /// </summary>
        private void FillTree(
            bool updateDesktop = false, bool updateMagnets = false, bool updateTrash = false, bool updateStamps = false, TorviviaStamp selectedStamp = null)
        {
            treeView.BeginUpdate();
            try
            {
                TreeNode selectedNode = treeView.SelectedNode;
                NodeArea nodeArea = NodeArea.Content;
                Guid? magnetId = null;
                Guid stampId = Guid.Empty;
                Guid propDefId = Guid.Empty;
                // A selected magnet id, including Guid.Empty for content without a magnet, takes
                // priority over whatever tree node is selected.
                if (_selectedMagnetId != null)
                    magnetId = _selectedMagnetId;
                else if (selectedNode is MainNode)
                    nodeArea = ((MainNode)selectedNode).NodeArea;
                else if (selectedNode is MagnetNode)
                    magnetId = ((MagnetNode)selectedNode).Id;
                else if (selectedNode is StampNode)
                    stampId = ((StampNode)selectedNode).Id;
                else if (selectedNode is FieldNode)
                    propDefId = ((FieldNode)selectedNode).Id;
                if (updateDesktop)
                {
                    // If the user lost the editor role while the desktop was shown, the selection
                    // falls back to the content area.
                    bool hasDesktop = SetDesktopNode();
                    if (!hasDesktop && nodeArea == NodeArea.Desktop)
                        nodeArea = NodeArea.Content;
                }
                if (updateMagnets)
                    FillMagnetNodes();
                if (updateTrash)
                    SetTrashNodeText();
                // Without the designer role, the stamp and field branches are not refilled. Any
                // stamp or field selection is forgotten, and the stamp areas fall back to content.
                if (updateStamps)
                {
                    bool hasStampsManagement = SetStampsManagementNode();
                    if (hasStampsManagement)
                    {
                        FillStampNodes();
                        FillFieldNodes();
                    }
                    else
                    {
                        stampId = Guid.Empty;
                        propDefId = Guid.Empty;
                        if (nodeArea == NodeArea.StampsManagement || nodeArea == NodeArea.Stamps || nodeArea == NodeArea.Fields)
                            nodeArea = NodeArea.Content;
                    }
                }
                TreeViewAction action;
                TreeNode node;
                // A new stamp found after the rebuild is selected with ByMouse.
                // TreeViewAfterSelect then runs NodeSelected directly, so the stamp appears in the
                // toolbox and the list switches to the Stamps area.
                if (selectedStamp != null && (node = _stampNodes.GetValueOrDefault(selectedStamp.Id)) != null)
                {
                    action = TreeViewAction.ByMouse;
                }
                else
                {
                    action = TreeViewAction.Unknown;
                    if (magnetId != null)
                    {
                        // Guid.Empty reselects the not-assigned node while it is still shown. If
                        // it is gone, or the magnet no longer exists, the lookup fails and the
                        // content node is selected, with the magnet id and page reset. For
                        // example, Guid.Empty with a count of 0 falls back to the content node.
                        if (magnetId.Value == Guid.Empty && _notAssignedContentCount > 0)
                            node = _notAssignedContentNode;
                        else
                        {
                            MagnetNode magnetNode;
                            if (_magnetNodes.TryGetValue(magnetId.Value, out magnetNode))
                                node = magnetNode;
                            else
                            {
                                node = _contentNode;
                                _selectedMagnetId = null;
                                _pageNo = 0;
                            }
                        }
                    }
                    else
                    {
                        if (stampId != Guid.Empty)
                            node = _stampNodes.GetValueOrDefault(stampId) ?? _stampsNode;
                        else
                        {
                            if (propDefId != Guid.Empty)
                                node = _fieldNodes.GetValueOrDefault(propDefId) ?? _fieldsNode;
                            else
                                node = _mainNodes[nodeArea];
                        }
                    }
                }
                // AfterSelect is called explicitly with the chosen action, which decides whether
                // NodeSelected runs, so the breadcrumb and context menu match the node selected
                // here.
                treeView.SelectedNode = node;
                TreeViewAfterSelect(treeView, new TreeViewEventArgs(node, action));
                // Expands the selected node and every ancestor up to the root, so the selection is
                // visible.
                do
                {
                    node.Expand();
                    node = node.Parent;
                } while (node != null);
            }
            finally
            {
                treeView.EndUpdate();
            }
        }

        /// <summary>
        /// Only editors see the desktop node, always as the first node. Its text adds the number of
        /// checked-out items in brackets when there is at least one. The return value tells whether
        /// the node is present.
        /// </summary>
        private bool SetDesktopNode()
        {
            if (!Groups.Instance.IsEditor(_groupId))
            {
                if (treeView.Nodes.Contains(_desktopNode))
                    treeView.Nodes.Remove(_desktopNode);
                return false;
            }
            if (!treeView.Nodes.Contains(_desktopNode))
                treeView.Nodes.Insert(0, _desktopNode);
            IGroupDesktop groupDesktop = PersonalDesktop.AllContents.GetGroup(_groupId);
            ITorviviaContent[] content = groupDesktop == null ? null : groupDesktop.Content;
            if (content != null && content.Length > 0)
                _desktopNode.Text = StringResources.Get("GroupDialog.Desktop") + " (" + content.Length + ")";
            else
                _desktopNode.Text = StringResources.Get("GroupDialog.Desktop");
            return true;
        }

        /// <summary>
        /// A failed request leaves the existing magnet nodes untouched. Only a successful answer
        /// clears and rebuilds the branch.
        /// </summary>
        private void FillMagnetNodes()
        {
            var response = Tools.GetMagnets(new GetMagnetsArg { GroupId = _groupId });
            if (response.Result != Result.Success)
                return;
            // Ordered by parent id and then by name, ignoring case, so siblings are added in name
            // order within each pass.
            response.Magnets = (response.Magnets ?? TorviviaMagnet.EmptyArray).OrderBy(m => m.ParentMagnetId).ThenBy(m => m.Name, StringComparer.CurrentCultureIgnoreCase).ToArray();
            lock (_nodesSync)
            {
                // Clearing recurses into every magnet node, which unsubscribes and unregisters it.
                // It also detaches the not-assigned node, which the next call adds back when its
                // count is positive.
                _contentNode.Clear();
                SetNotAssignedContentNode();
                // Each pass attaches the magnets whose parent is the group root or a magnet
                // already in _magnetNodes, and keeps the rest for the next pass.
                while (response.Magnets.Length > 0)
                {
                    var ms = new List<TorviviaMagnet>(response.Magnets.Length);
                    var ns = new List<MagnetNode>(response.Magnets.Length);
                    foreach (TorviviaMagnet mag in response.Magnets)
                    {
                        GroupDialogNode node;
                        if (mag.ParentMagnetId == Guid.Empty)
                            node = _contentNode;
                        else
                        {
                            MagnetNode pn;
                            if (_magnetNodes.TryGetValue(mag.ParentMagnetId, out pn))
                                node = pn;
                            else
                                node = null;
                        }
                        if (node != null)
                        {
                            var node1 = new MagnetNode(mag, GetImageKey(mag.Id, id => mag.Image16()), this);
                            node.Add(node1);
                            ns.Add(node1);
                        }
                        else
                            ms.Add(mag);
                    }
                    // The following IF removes those magnets from the ms arraay, whichs
                    // parent magnets could not be found. (This could happen due to manually
                    // changed data.)
                    if (ns.Count > 0)
                    {
                        // New nodes are registered only after the pass. A child whose parent was
                        // placed in the same pass therefore waits one pass. For example, with A at
                        // the root, B under A and C under B, pass 1 places A, pass 2 places B and
                        // pass 3 places C.
                        ns.ForEach(_magnetNodes.Add);
                        response.Magnets = ms.ToArray();
                        continue;
                    }
                    // A pass that placed nothing ends the loop, and the magnets still left are not
                    // shown.
                    break;
                }
            }
        }

        /// <summary>
        /// Counts the group's content with MagnetId set to Guid.Empty. A failed request leaves the
        /// count at 0 and removes the node. A positive count inserts it at index 0, making it the
        /// first child of the content node.
        /// </summary>
        private void SetNotAssignedContentNode()
        {
            _notAssignedContentCount = 0;
            var response = Tools.ServiceClient.GetContentCount(
                new GetContentCountArg { GroupId = _groupId, MagnetId = Guid.Empty });
            if (response.Result == Result.Success && (_notAssignedContentCount = response.TotalCount) > 0)
            {
                if (!_contentNode.Nodes.Contains(_notAssignedContentNode))
                    _contentNode.Insert(0, _notAssignedContentNode);
                return;
            }
            if (_contentNode.Nodes.Contains(_notAssignedContentNode))
                _contentNode.Remove(_notAssignedContentNode);
        }

        /// <summary>
        /// Adds the server's trash count in brackets to the trash node's text. A failed request
        /// leaves the previous text.
        /// </summary>
        private void SetTrashNodeText()
        {
            var response = Tools.ServiceClient.GetContentCount(
                new GetContentCountArg { GroupId = _groupId, VisibilityStatus = VisibilityStatus.Trashed });
            if (response.Result == Result.Success)
                _trashNode.Text = StringResources.Get("GroupDialog.Trash") + ' ' + '(' + response.TotalCount + ')';
        }

        /// <summary>
        /// Stamp management and its stamp and field children are shown only to designers. The
        /// return value tells whether they are present.
        /// </summary>
        private bool SetStampsManagementNode()
        {
            if (Groups.Instance.IsDesigner(_groupId))
            {
                if (!treeView.Nodes.Contains(_stampManagementNode))
                    treeView.Nodes.Add(_stampManagementNode);
                return true;
            }
            if (treeView.Nodes.Contains(_stampManagementNode))
                treeView.Nodes.Remove(_stampManagementNode);
            return false;
        }

        /// <summary>
        /// Rebuilds the stamp nodes from the cached stamps. The per-iteration copy stmp gives the
        /// image getter the stamp of its own iteration.
        /// </summary>
        private void FillStampNodes()
        {
            _stampsNode.Clear();
            foreach (TorviviaStamp stamp in GetStamps())
            {
                TorviviaStamp stmp = stamp;
                _stampsNode.Add(new StampNode(stamp, GetImageKey(stamp.Id, id => stmp.Image16()), this));
            }
        }

        /// <summary>
        /// Only user-defined property definitions, sorted by caption ignoring case. A failed
        /// request keeps the existing field nodes.
        /// </summary>
        private void FillFieldNodes()
        {
            var response = Tools.ServiceClient.GetPropertyDefinitions(
                new GetPropertyDefinitionsArg { GroupId = _groupId, Filter = GetPropDefsFilter.UserDefined });
            if (response.Result != Result.Success)
                return;
            var definitions = response.Definitions ?? PropertyDefinition.EmptyArray;
            _fieldsNode.Clear();
            foreach (PropertyDefinition propDef in definitions.OrderBy(f => f.Caption, StringComparer.CurrentCultureIgnoreCase))
            {
                _fieldsNode.Add(new FieldNode(propDef, this));
            }
        }

        /// <summary>
        /// On the first call for an id, the image is added under the id's string and remembered.
        /// Later calls return that key and never call the getter, which is why the icon update
        /// handlers add their new images under fresh keys.
        /// </summary>
        private string GetImageKey(Guid id, Func<Guid, Image> imageGetter)
        {
            string key;
            if (!_imageKeyById.TryGetValue(id, out key))
            {
                _imageKeyById[id] = key = id.ToString();
                treeView.ImageList.Images.Add(key, imageGetter(id));
            }
            return key;
        }

        /// <summary>
        /// Rebuilds the breadcrumb for the selected node, may run NodeSelected, and rebuilds the
        /// context menu for the node's toolbox item.
        /// </summary>
        private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            var node = (GroupDialogNode)treeView.SelectedNode;
            navigationToolStrip.SuspendLayout();
            try
            {
                navigationToolStrip.Items.Clear();
                var items = new List<ToolStripItem>(8) { node.SplitButton };
                // Collects the node and then each ancestor, and reverses the list so the root
                // comes first. For example, magnet B under magnet A under the content node gives
                // the strip Content, A, B.
                for (var parent = node; (parent = parent.Parent as GroupDialogNode) != null; )
                    items.Add(parent.SplitButton);
                items.Reverse();
                navigationToolStrip.Items.AddRange(items.ToArray());
            }
            finally
            {
                navigationToolStrip.ResumeLayout();
            }
            // Only keyboard or mouse selections load content and update the toolbox here.
            // Selections made in code arrive as Unknown and only refresh the breadcrumb and the
            // menu.
            if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
                NodeSelected(node, direct: true);
            ClearContextMenuItems();
            if (node.ToolboxItem != null)
                CreateContentsListViewContextMenu(node.ToolboxItem);
        }

        /// <summary>
        /// Runs on every click, including a click on the node that is already selected, which
        /// raises no AfterSelect. A right click also rebuilds the context menu for the clicked
        /// node.
        /// </summary>
        private void TreeViewMouseClick(object sender, MouseEventArgs e)
        {
            var node = (GroupDialogNode)treeView.GetNodeAt(e.Location);
            if (node == null)
                return;
            NodeSelected(node, direct: true);
            if (e.Button != MouseButtons.Right)
                return;
            ClearContextMenuItems();
            if (node.ToolboxItem != null)
                CreateContentsListViewContextMenu(node.ToolboxItem);
        }

        /// <summary>
        /// Loads the list only when the node asks for a different area or magnet than the current
        /// state. The content node and the not-assigned node are checked before the general
        /// MainNode case, because both are area nodes of the Content area and would otherwise be
        /// handled by comparing areas alone.
        /// </summary>
        private void NodeSelected(GroupDialogNode node, bool direct)
        {
            if (node == null)
                return;
            treeView.SelectedNode = node;
            if (direct)
                Program.MainForm.Toolbox.Show(node.ToolboxItem, forMagnifier: true);

            if (node == _contentNode)
            {
                if (_selectedMagnetId != null || _nodeArea != NodeArea.Content)
                    ShowContent(NodeArea.Content);
            }
            else if (node == _notAssignedContentNode)
            {
                if (_nodeArea != NodeArea.Content || _selectedMagnetId != Guid.Empty)
                    ShowContent(NodeArea.Content, Guid.Empty);
            }
            else
            {
                var mainNode = node as MainNode;
                if (mainNode != null)
                {
                    if (_nodeArea != mainNode.NodeArea)
                        ShowContent(mainNode.NodeArea);
                }
                else
                {
                    var magnetNode = node as MagnetNode;
                    if (magnetNode != null)
                    {
                        if (_selectedMagnetId != magnetNode.Id)
                            ShowContent(NodeArea.Content, magnetNode.Id);
                    }
                    else if (node is StampNode)
                    {
                        if (_nodeArea != NodeArea.Stamps)
                            ShowContent(NodeArea.Stamps);
                    }
                    else if (node is FieldNode)
                    {
                        if (_nodeArea != NodeArea.Fields)
                            ShowContent(NodeArea.Fields);
                    }
                }
            }
            // Returns focus to the tree after every selection, including one made from the
            // breadcrumb.
            treeView.Focus();
        }

        /// <summary>
        /// Handles clicks on both kinds of breadcrumb item. It only changes the selection, without
        /// showing the node in the toolbox.
        /// </summary>
        private void NavButtonClicked(object sender, EventArgs e)
        {
            NodeSelected(((IItemWithNode)sender).Node, direct: false);
        }

        /// <summary>
        /// Also attached to DragOver, so the effect is recalculated as the pointer moves across the
        /// nodes. Only editors can drop, and only on nodes whose area is at or below Trash.
        /// </summary>
        private void TreeViewDragEnter(object sender, DragEventArgs e)
        {
            if (Groups.Instance.IsEditor(_groupId))
            {
                var node = (GroupDialogNode)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
                if (node != null && node.NodeArea <= NodeArea.Trash)
                {
                    var targetNode = node;
                    // Files from outside may be copied or moved, limited to what the source
                    // allows, but never onto the trash.
                    if (e.Data.GetDataPresent(DataFormats.FileDrop))
                    {
                        e.Effect = targetNode.NodeArea == NodeArea.Trash
                                       ? DragDropEffects.None : (DragDropEffects.Copy | DragDropEffects.Move) & e.AllowedEffect;
                        return;
                    }
                    ITorviviaContent[] srcContent;
                    // Items dragged out of this list carry the virtual-file formats and are also
                    // held by TorviviaContentClipboard. They are accepted only if at least one
                    // belongs to this group and the target is not the node currently shown.
                    if (e.Data.GetDataPresent(DataFormats.GetFormat("FileGroupDescriptorW").Name) &&
                        e.Data.GetDataPresent(DataFormats.GetFormat("FileContents").Name) &&
                        node != treeView.SelectedNode &&
                        (srcContent = TorviviaContentClipboard.GetContent()) != null &&
                        Array.Exists(srcContent, c => c.GroupId == _groupId))
                    {
                        // Trash accepts a move. Trashed items can only be moved back to the
                        // content area to restore them. Otherwise the desktop copies, which means
                        // check-out, and the content area moves.
                        if (targetNode.NodeArea == NodeArea.Trash)
                        {
                            e.Effect = DragDropEffects.Move;
                            return;
                        }
                        if (Array.Exists<ITorviviaContent>(srcContent, c => c.VisibilityStatus == VisibilityStatus.Trashed))
                        {
                            e.Effect = targetNode.NodeArea == NodeArea.Content ? DragDropEffects.Move : DragDropEffects.None;
                            return;
                        }
                        e.Effect = targetNode.NodeArea == NodeArea.Desktop ? DragDropEffects.Copy : DragDropEffects.Move;
                        return;
                    }
                }
            }
            e.Effect = DragDropEffects.None;
        }

        /// <summary>
        /// Carries out the drops that TreeViewDragEnter allowed. Files from outside go to
        /// DropFiles. Dragged items are filtered down to those of this group before the action for
        /// the target area runs.
        /// </summary>
        private void TreeViewDragDrop(object sender, DragEventArgs e)
        {
            if (!Groups.Instance.IsEditor(_groupId))
                return;
            var node = (GroupDialogNode)treeView.GetNodeAt(treeView.PointToClient(new Point(e.X, e.Y)));
            if (node == null || node.NodeArea > NodeArea.Trash)
                return;
            var targetNode = node;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                DropFiles(e, targetNode);
                return;
            }
            ITorviviaContent[] srcContent;
            if (e.Data.GetDataPresent(DataFormats.GetFormat("FileGroupDescriptorW").Name) &&
                e.Data.GetDataPresent(DataFormats.GetFormat("FileContents").Name) &&
                (srcContent = TorviviaContentClipboard.GetContent()) != null &&
                (srcContent = Array.FindAll(srcContent, c => c.GroupId == _groupId)).Length > 0)
            {
                switch (targetNode.NodeArea)
                {
                    case NodeArea.Desktop:
                        {
                            NodeSelected(targetNode, direct: true);
                            // CheckOut returns the items it could not check out. Their names are
                            // listed in one message, one per indented line.
                            var msgBadFilenames = Array.ConvertAll(TorviviaContent.CheckOut(srcContent), c => c.Name);
                            if (msgBadFilenames.Length > 0)
                                TorviviaMessageBox.Show(
                                    StringResources.Get("DesktopDialog.Message.CouldNotCheckOutFollowingDocuments") + Constants.IndentedNewLine +
                                    string.Join(Constants.IndentedNewLine, msgBadFilenames));
                            PersonalDesktop.AllContents.Refresh();
                            Program.MainForm.RefreshMessages();
                            // When a single item was checked out without error, it is opened from
                            // the refreshed desktop cache.
                            if (msgBadFilenames.Length == 0 && srcContent.Length == 1)
                            {
                                ITorviviaContent content = PersonalDesktop.AllContents.GetCheckedOutContent(srcContent[0].Id);
                                if (content != null)
                                    content.View();
                            }
                        }
                        break;
                    case NodeArea.Content:
                        // If any dragged item is trashed, the whole set is restored on the server.
                        // Otherwise the items are checked in. Either way the content node is
                        // selected afterwards.
                        if (Array.Exists<ITorviviaContent>(srcContent, c => c.VisibilityStatus == VisibilityStatus.Trashed))
                        {
                            var response = Tools.ServiceClient.RestoreContents(
                                new RestoreContentsArg { ContentIds = Array.ConvertAll(srcContent, c => c.Id) });
                            if (response.Result == Result.Success)
                                Program.MainForm.RefreshMessages();
                        }
                        else
                            PersonalDesktop.CheckIn(srcContent);
                        NodeSelected(_contentNode, direct: true);
                        break;
                    case NodeArea.Trash:
                        {
                            // Moves the items to the trash on the server. Messages are refreshed
                            // only when the request succeeds.
                            var response = Tools.ServiceClient.TrashContents(
                                new TrashContentsArg { ContentIds = Array.ConvertAll(srcContent, c => c.Id) });
                            if (response.Result == Result.Success)
                                Program.MainForm.RefreshMessages();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Switching area or magnet always starts again at the first page.
        /// </summary>
        private void ShowContent(NodeArea nodeArea, Guid? magnetId = null)
        {
            _nodeArea = nodeArea;
            _selectedMagnetId = magnetId;
            _pageNo = 0;
            ShowContent();
        }

        /// <summary>
        /// Loads the list for the current area, magnet and page, updates the paging bar, refills
        /// the list view and returns the ids now listed.
        /// </summary>
        private Guid[] ShowContent()
        {
            switch (_nodeArea)
            {
                case NodeArea.Desktop:
                    IGroupDesktop groupDesktop = PersonalDesktop.AllContents.GetGroup(_groupId);
                    // The desktop area lists the checked-out items from the local desktop cache.
                    // It has no paging, so the bar is hidden.
                    ITorviviaContent[] content = (groupDesktop == null ? null : groupDesktop.Content) ?? NoContent;
                    _desktopNode.Text = StringResources.Get("GroupDialog.Desktop") + (content.Length <= 0 ? string.Empty : " (" + content.Length + ')');
                    outerBottomPanel.Visible = false;
                    _actualContent = content;
                    break;
                case NodeArea.Content:
                case NodeArea.Trash:
                    // Content and trash are paged on the server: 50 per page, newest change first,
                    // with one-based start rows. For example, page index 2 asks for rows 101 to
                    // 150.
                    var response = Tools.GetContent(new GetContentArg
                    {
                        VisibilityStatus = _nodeArea.ToVisibilityStatus(),
                        Count = 50,
                        Descending = true,
                        GroupId = _groupId,
                        MagnetId = _selectedMagnetId,
                        SortCriterium = SortCriteria.ChangeDate,
                        StartRow = 50 * _pageNo + 1
                    });
                    if (response.Result != Result.Success)
                    {
                        // On failure the error is logged and shown, and the list is emptied. The
                        // paging bar keeps its previous state.
                        new ClientExceptions.LogMessage(string.Format("Error: getting content resulted '{0}' in '{1}'.", response.Result, Name));
                        TorviviaMessageBox.ShowError(this, "ErrorMessage.ErrorGroupDialogShowContent");
                        _actualContent = NoContent;
                        break;
                    }
                    // The server items are copied into an ITorviviaContent array. A missing list
                    // counts as empty.
                    _actualContent = response.Contents == null ? NoContent : Array.ConvertAll(response.Contents, c => (ITorviviaContent)c);
                    // Integer division gives the zero-based last page. For example, a total of 120
                    // gives 2, so the bar reads page 1 of 3, and a page index above 2 is clamped
                    // to 2.
                    _lastPage = response.TotalCount / 50;
                    outerBottomPanel.Visible = _lastPage > 0;
                    if (_pageNo > _lastPage)
                        _pageNo = _lastPage;
                    pageLabel.Text = string.Format(StringResources.Get("GroupDialog.Pages"), _pageNo + 1, _lastPage + 1);
                    // The first and previous buttons appear only after the first page, and the
                    // next and last buttons only before the last page. The paging handlers rely on
                    // this for their range.
                    firstPageButton.Visible = _pageNo > 0;
                    prevPageButton.Visible = _pageNo > 0;
                    nextPageButton.Visible = _pageNo < _lastPage;
                    lastPageButton.Visible = _pageNo < _lastPage;
                    break;
                default:
                    // Stamp, field and stamp management areas show no list items.
                    outerBottomPanel.Visible = false;
                    _actualContent = NoContent;
                    break;
            }
            // Passing a null sender refreshes the context menu for the new list without showing
            // anything in the toolbox.
            Tools.FillContentListView(contentsListView, _actualContent, UpdateContentName, UpdateContentIcon, PreviewIconLoaded, LvViewType);
            ContentsListViewSelectedIndexChanged(null, EventArgs.Empty);
            return Array.ConvertAll(_actualContent, c => c.Id);
        }

        /// <summary>
        /// The list accepts only files from outside, only from editors, and only while the selected
        /// node's area is at or below Content.
        /// </summary>
        private void ContentsListViewDragEnter(object sender, DragEventArgs e)
        {
            var node = (GroupDialogNode)treeView.SelectedNode;
            if (node != null && node.NodeArea <= NodeArea.Content && Groups.Instance.IsEditor(_groupId) &&
                e.Data.GetDataPresent(DataFormats.FileDrop))
                e.Effect = (DragDropEffects.Copy | DragDropEffects.Move) & e.AllowedEffect;
            else
                e.Effect = DragDropEffects.None;
        }

        private void ContentsListViewDragDrop(object sender, DragEventArgs e)
        {
            if (!Groups.Instance.IsEditor(_groupId))
                return;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
                DropFiles(e, (GroupDialogNode)treeView.SelectedNode);
        }

        /// <summary>
        /// Turns the selected items into virtual files, so they can be dropped into other
        /// applications or onto this dialog's tree.
        /// </summary>
        private void ContentsListViewItemDrag(object sender, ItemDragEventArgs e)
        {
            var contents = contentsListView.SelectedItems.Cast<ListViewItem>().Select(item => item.Tag).OfType<ITorviviaContent>();
            var fileCollection = new List<VirtualFileDataObject.FileDescriptor>(contentsListView.SelectedItems.Count);
            fileCollection.AddRange(
                from content in contents
                select new VirtualFileDataObject.FileDescriptor
                           {
                               // A checked-out item whose local file exists reports that file's
                               // size and change time. Any other item reports the server's values.
                               Name = content.Name,
                               Length = content.CheckedOutFilePath == null || !File.Exists(content.CheckedOutFilePath) ? content.FileLength : new FileInfo(content.CheckedOutFilePath).Length,
                               ChangeTimeUtc = content.CheckedOutFilePath == null || !File.Exists(content.CheckedOutFilePath) ? content.FileChangeDate : new FileInfo(content.CheckedOutFilePath).LastWriteTimeUtc,
                               StreamContents = stream => content.SaveFileToStream(stream, content is CheckedOutContent)
                           });
            if (fileCollection.Count <= 0)
                return;
            // Orders the files by size, with unknown sizes counted as 0.
            fileCollection.Sort((f1, f2) => (f1.Length ?? 0).CompareTo(f2.Length ?? 0));
            var dataObject = new VirtualFileDataObject();
            dataObject.SetData(fileCollection.ToArray());
            // DoDragDrop blocks until the drag ends. The clipboard holds the dragged items for
            // exactly that time, which is how TreeViewDragEnter recognises them.
            using (new TorviviaContentClipboard(contents))
                DoDragDrop(dataObject, DragDropEffects.Copy);
        }

        /// <summary>
        /// With exactly one item selected, it is shown in the toolbox. Server items are loaded in
        /// full first through GetContents. A right click also builds the context menu for that
        /// item.
        /// </summary>
        private void ContentsListViewMouseClick(object sender, MouseEventArgs e)
        {
            if (contentsListView.SelectedItems.Count != 1)
                return;
            if (_nodeArea == NodeArea.Desktop)
                Program.MainForm.Toolbox.Show((ITorviviaContent)contentsListView.SelectedItems[0].Tag, forMagnifier: true);
            else
                Program.MainForm.Toolbox.Show(GetContents(new[] { (TorviviaContent)contentsListView.SelectedItems[0].Tag })[0], forMagnifier: true);
            if (e.Button != MouseButtons.Right)
                return;
            ClearContextMenuItems();
            CreateContentsListViewContextMenu((ITorviviaContent)contentsListView.SelectedItems[0].Tag);
        }

        private void ContentsListViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (contentsListView.SelectedItems.Count != 1)
                return;
            ((ITorviviaContent)contentsListView.SelectedItems[0].Tag).View();
        }

        /// <summary>
        /// The Delete key is turned into a '.' key press, so it takes the same delete path. The
        /// menu key rebuilds the context menu for whatever the toolbox currently shows.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Delete)
                ContentsListViewKeyPress(this, new KeyPressEventArgs('.'));
            else if (keyData == Keys.Apps)
            {
                ClearContextMenuItems();
                CreateContentsListViewContextMenu(Program.MainForm.Toolbox.Content);
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Character code 1 is what Windows sends for Ctrl+A. It selects every item and shows the
        /// selection as the collection type that matches the current area.
        /// </summary>
        private void ContentsListViewKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 1)
            {
                foreach (ListViewItem item in contentsListView.Items)
                    item.Selected = true;
                switch (_nodeArea)
                {
                    case NodeArea.Trash:
                        Program.MainForm.Toolbox.Show(
                            new RecycleBin(
                                _groupId,
                                GetContents(contentsListView.SelectedItems.Cast<ListViewItem>().Select(item => (TorviviaContent)item.Tag).ToArray())
                                    .Select(c => c.Id).ToArray()),
                            forMagnifier: true);
                        break;
                    case NodeArea.Content:
                        Program.MainForm.Toolbox.Show(
                            new ContentCollection(
                                _groupId,
                                _selectedMagnetId ?? Guid.Empty,
                                GetContents(contentsListView.SelectedItems.Cast<ListViewItem>().Select(item => (TorviviaContent)item.Tag).ToArray())),
                            forMagnifier: true);
                        break;
                    case NodeArea.Desktop:
                        Program.MainForm.Toolbox.Show(
                            new CheckedOutContentCollection(
                                _groupId,
                                contentsListView.SelectedItems.Cast<ListViewItem>().Select(item => (ITorviviaContent)item.Tag).ToArray()),
                            forMagnifier: true);
                        break;
                }
            }
            else if (e.KeyChar == '\r')    // Enter
            {
                if (contentsListView.SelectedItems.Count == 1)
                    GetContents(new[] { (TorviviaContent)contentsListView.SelectedItems[0].Tag })[0].View();
            }
            else if (e.KeyChar == '.')    // Delete
            {
                // Nothing is deleted if any selected item is not content, or if it is archived
                // with an end date still in the future.
                if (contentsListView.SelectedItems.Count > 0 &&
                    (contentsListView.SelectedItems
                                .Cast<ListViewItem>()
                                .Select(item => item.Tag as ITorviviaContent)
                                .Any(torviviaContent => torviviaContent == null ||
                                                        (torviviaContent.ArchiveEndDate != null &&
                                                        torviviaContent.ArchiveEndDate > DateTime.Now.Ticks)))
                    )
                    return;

                // In the content and desktop areas, deleting moves items to the trash. In the
                // trash area it deletes them for good. Either way the user must confirm first.
                var delete = _nodeArea == NodeArea.Content || _nodeArea == NodeArea.Desktop;
                var deleteFinally = _nodeArea == NodeArea.Trash;
                if (delete || deleteFinally)
                    if (TorviviaMessageBox.ShowQuestion(delete ? "Message.Caption.Delete" : "Message.Caption.DeleteFinally", MessageBoxIcon.Question) == DialogResult.Yes)
                        foreach (ListViewItem item in contentsListView.SelectedItems)
                        {
                            if (delete)
                            {
                                // Server items trash themselves. Desktop items are trashed on the
                                // server by id.
                                var serverContent = item.Tag as TorviviaContent;
                                if (serverContent != null)
                                    serverContent.Trash();
                                else
                                {
                                    var response = Tools.ServiceClient.TrashContents(
                                        new TrashContentsArg { ContentIds = new[] { ((ITorviviaContent)item.Tag).Id } });
                                    if (response.Result == Result.Success)
                                        Program.MainForm.RefreshMessages();
                                }
                            }
                            else
                                ((TorviviaContent)item.Tag).Delete();
                        }
            }
        }

        /// <summary>
        /// A single click records where the button went down. A double click marks the gesture so
        /// the following mouse-up is ignored.
        /// </summary>
        private void ContentsListViewMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Clicks == 1)
            {
                _mouseDownPosition = e.Location;
                _secondClick = false;
                return;
            }
            _secondClick = true;
        }

        /// <summary>
        /// A left or right click on empty space shows the current area in the toolbox. It must not
        /// be part of a double click, must have at most one item selected and must move less than 5
        /// pixels. For example, down at (10,10) and up at (13,14) moves at most 4, so it counts.
        /// </summary>
        private void ContentsListViewMouseUp(object sender, MouseEventArgs e)
        {
            if ((e.Button == MouseButtons.Left || e.Button == MouseButtons.Right) &&
                !_secondClick && contentsListView.SelectedItems.Count <= 1 &&
                Math.Max(Math.Abs(_mouseDownPosition.X - e.X), Math.Abs(_mouseDownPosition.Y - e.Y)) < 5 &&
                contentsListView.HitTest(e.Location).Item == null)
            {
                var node = (GroupDialogNode)treeView.SelectedNode;
                if (node != null)
                {
                    var mainNode = node as MainNode;
                    if (mainNode != null && node.NodeArea != NodeArea.Content)
                        Program.MainForm.Toolbox.Show(mainNode.ToolboxItem, forMagnifier: true);
                    else if (node.NodeArea == NodeArea.Content)
                        Program.MainForm.Toolbox.Show(new GroupView(this), forMagnifier: true);
                    ContentsListViewSelectedIndexChanged(null, EventArgs.Empty);
                }
            }
            // Returns focus to the list after every mouse-up.
            contentsListView.Select();
        }

        #endregion

        #region Context Menu

        /// <summary>
        /// Unsubscribes each tracked item's change events before the items are dropped, so no
        /// callback refers to a removed item.
        /// </summary>
        private void ClearContextMenuItems()
        {
            lock (_contextMenuItemSync)
            {
                foreach (var item in _contexMenuItemsWithChangeableImage.Values)
                    ((ContentMenuDef)item.Tag).RemoveImageAndNameChangedEvents(UpdateMenuItemTitle, UpdateMenuItemIcon);
                _contexMenuItemsWithChangeableImage.Clear();
                contentListViewContextMenu.Items.Clear();
            }
        }

        /// <summary>
        /// Items whose definition reports Guid.Empty have nothing that can change, so they are not
        /// tracked.
        /// </summary>
        private void SetMenuItemChangedEvent(ContentMenuDef md, ToolStripItem menuItem)
        {
            Guid id;
            lock (_contextMenuItemSync)
            {
                id = md.SetImageAndNameChangedEvents(UpdateMenuItemTitle, UpdateMenuItemIcon);
                if (id == Guid.Empty)
                    return;
                menuItem.Tag = md;
                _contexMenuItemsWithChangeableImage[id] = menuItem;
            }
        }

        /// <summary>
        /// Builds one menu item per entry of the content's Properties menus. Entries with sub-menus
        /// get a drop-down with a check margin, and every action is run against the given content.
        /// </summary>
        private void CreateContentsListViewContextMenu([NotNull] IContentBase cb)
        {
            foreach (ContentMenuDef md in cb.Menus(ToolboxTab.Properties).Cast<ContentMenuDef>())
            {
                var mainItem = new ToolStripMenuItem
                                   {
                                       Text = md.Title,
                                       TextImageRelation = TextImageRelation.ImageBeforeText,
                                       AutoSize = true,
                                       TextAlign = ContentAlignment.MiddleLeft,
                                       Image = md.Image16,
                                       Alignment = ToolStripItemAlignment.Left
                                   };
                SetMenuItemChangedEvent(md, mainItem);
                if (md.SubMenus != null)
                {
                    var dropDown = new ContextMenuStrip { ShowCheckMargin = true };
                    foreach (ContentMenuDef smd in md.SubMenus)
                    {
                        var subMenu = new ToolStripMenuItem
                                          {
                                              Text = smd.Title,
                                              TextImageRelation = TextImageRelation.ImageBeforeText,
                                              AutoSize = true,
                                              TextAlign = ContentAlignment.MiddleLeft,
                                              Image = smd.Image16,
                                              Alignment = ToolStripItemAlignment.Left
                                          };
                        SetMenuItemChangedEvent(smd, subMenu);
                        switch (smd.MenuType)
                        {
                            case ContentMenuType.CheckBox:
                                // A check box reads its state again after its action, because the
                                // action decides the new state.
                                subMenu.Checked = smd.IsChecked();
                                subMenu.Click += (s, ea) =>
                                                     {
                                                         smd.MenuAction(cb);
                                                         subMenu.Checked = smd.IsChecked();
                                                     };
                                break;
                            case ContentMenuType.RadioCheckBox:
                                // Radio items register with their shared controller, so one click
                                // can refresh all of its items.
                                smd.RadioCheckBoxControler[smd] = subMenu;
                                subMenu.Checked = smd.IsChecked();
                                subMenu.Click += (s, ea) =>
                                                     {
                                                         smd.MenuAction(cb);
                                                         smd.RadioCheckBoxControler.Refresh();
                                                     };
                                break;
                            default:
                                subMenu.Click += (s, ea) => smd.MenuAction(cb);
                                break;
                        }
                        dropDown.Items.Add(subMenu);
                    }
                    mainItem.DropDown = dropDown;
                }
                else
                    mainItem.Click += (s, ea) => md.MenuAction(cb);
                contentListViewContextMenu.Items.Add(mainItem);
            }
        }

        #endregion

        #region Actions

        /// <summary>
        /// Items without loaded properties are fetched in one request. If the request fails, the
        /// input array is returned unchanged. Otherwise the already complete items come first and
        /// the fetched ones follow, so mixed input can come back in a different order.
        /// </summary>
        private static TorviviaContent[] GetContents(TorviviaContent[] contents)
        {
            var loadIds = new List<Guid>(contents.Length);
            var resultList = new List<TorviviaContent>(contents.Length);
            foreach (TorviviaContent content in contents)
            {
                if (content.Properties == null)
                    loadIds.Add(content.Id);
                else
                    resultList.Add(content);
            }
            if (loadIds.Count > 0)
            {
                var response = Tools.ServiceClient.GetContentByIds(new GetContentByIdsArg { ContentIds = loadIds.ToArray() });
                if (response.Result != Result.Success)
                    return contents;
                resultList.AddRange(response.Contents);
                return resultList.ToArray();
            }
            return contents;
        }

        /// <summary>
        /// Picks the object for the selection: one item, or a collection that depends on the area.
        /// With nothing selected, it is the current area or a GroupView. The context menu is
        /// rebuilt for that object, and it is shown in the toolbox only when a real selection
        /// change raised the event.
        /// </summary>
        private void ContentsListViewSelectedIndexChanged(object sender, EventArgs e)
        {
            ClearContextMenuItems();
            IContentBase content = null;
            if (contentsListView.SelectedItems.Count == 1)
            {
                if (_nodeArea == NodeArea.Desktop)
                    content = (IContentBase)contentsListView.SelectedItems[0].Tag;
                else
                    content = GetContents(new[] { (TorviviaContent)contentsListView.SelectedItems[0].Tag })[0];
            }
            else if (contentsListView.SelectedItems.Count > 1)
            {
                switch (_nodeArea)
                {
                    case NodeArea.Desktop:
                        content = new CheckedOutContentCollection(_groupId, contentsListView.SelectedItems.Cast<ListViewItem>().Select(item => (ITorviviaContent)item.Tag).ToArray());
                        break;
                    case NodeArea.Content:
                        content = new ContentCollection(
                            _groupId,
                            _selectedMagnetId ?? Guid.Empty,
                            GetContents(contentsListView.SelectedItems.Cast<ListViewItem>().Select(item => (TorviviaContent)item.Tag).ToArray()));
                        break;
                    case NodeArea.Trash:
                        content = new RecycleBin(
                            _groupId,
                            GetContents(contentsListView.SelectedItems.Cast<ListViewItem>().Select(item => (TorviviaContent)item.Tag).ToArray()).Select(c => c.Id).ToArray());
                        break;
                }
            }
            else
            {
                var node = (GroupDialogNode)treeView.SelectedNode;
                if (node != null)
                {
                    var mainNode = node as MainNode;
                    if (mainNode != null && node.NodeArea != NodeArea.Content)
                        content = mainNode.ToolboxItem;
                    else if (node.NodeArea == NodeArea.Content)
                        content = new GroupView(this);
                }
            }
            if (content != null)
            {
                CreateContentsListViewContextMenu(content);
                if (sender != null)
                    Program.MainForm.Toolbox.Show(content, forMagnifier: true);
            }
            contentsListView.Select();
        }

        private void FirstPageButtonClick(object sender, EventArgs e)
        {
            _pageNo = 0;
            ShowContent();
        }

        private void PrevPageButtonClick(object sender, EventArgs e)
        {
            // The previous button is visible only after the first page, so the index stays at 0 or
            // above.
            _pageNo--;
            ShowContent();
        }

        private void NextPageButtonClick(object sender, EventArgs e)
        {
            // The next button is visible only before the last page, and ShowContent clamps the
            // index anyway.
            _pageNo++;
            ShowContent();
        }

        private void LastPageButtonClick(object sender, EventArgs e)
        {
            _pageNo = _lastPage;
            ShowContent();
        }

        /// <summary>
        /// Sets both the header and the control's Text to the cached group name, on the UI thread.
        /// </summary>
        private void UpdateGroupName(Guid id)
        {
            Action action = () => headerLabel.Text = Text = Cache.Names.Get(new ContentId(_groupId, ContentType.Group));
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        private void UpdateGroupIcon(Guid id)
        {
            Action action = () => headerIcon.Image = Cache.Icons.Get32(new ContentId(_groupId, ContentType.Group), "group", Images32.Group);
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// The user's new image is added under a fresh key, because GetImageKey would otherwise
        /// keep returning the old image. The desktop node and both of its breadcrumb items switch
        /// to the new image.
        /// </summary>
        private void UpdateUserIcon(Guid id)
        {
            Action action = () =>
                            {
                                Image image = Contacts.Me.Image16();
                                _desktopNode.SplitButton.Image = image;
                                _desktopNode.Button.Image = image;
                                treeView.BeginUpdate();
                                try
                                {
                                    string imageKey = Guid.NewGuid().ToString();
                                    _imageKeyById[LogonDialog.AuthenticatedUserId] = imageKey;
                                    treeView.ImageList.Images.Add(imageKey, image);
                                    _desktopNode.ImageKey = imageKey;
                                    _desktopNode.SelectedImageKey = imageKey;
                                }
                                finally
                                {
                                    treeView.EndUpdate();
                                }
                            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Takes the name from the node's Magnet object and doubles ampersands only for the
        /// breadcrumb items, not for the tree text.
        /// </summary>
        private void UpdateMagnetName(Guid id)
        {
            Action action = () =>
            {
                lock (_nodesSync)
                {
                    MagnetNode node;
                    if (!_magnetNodes.TryGetValue(id, out node))
                        return;
                    string text = node.Magnet.Name;
                    node.Text = text;
                    text = text.Replace("&", "&&");
                    node.SplitButton.Text = text;
                    node.Button.Text = text;
                }
            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Forces a fresh magnet image and adds it under a new key, so the tree, the breadcrumb
        /// button and the drop-down entry all show the change.
        /// </summary>
        private void UpdateMagnetIcon(Guid id)
        {
            Action action = () =>
                            {
                                lock (_nodesSync)
                                {
                                    MagnetNode node;
                                    treeView.BeginUpdate();
                                    try
                                    {
                                        if (!_magnetNodes.TryGetValue(id, out node))
                                            return;
                                        // Set new image.
                                        TorviviaMagnet magnet = node.Magnet;
                                        Image image = magnet.Image16(force: true);
                                        var key = Guid.NewGuid().ToString();
                                        _imageKeyById[magnet.Id] = key;
                                        treeView.ImageList.Images.Add(key, image);
                                        node.ImageKey = key;
                                        node.SelectedImageKey = key;
                                        node.SplitButton.Image = image;
                                        node.Button.Image = image;
                                    }
                                    finally
                                    {
                                        treeView.EndUpdate();
                                    }
                                }
                            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Reads the stamp's name from the name cache rather than from a stamp object.
        /// </summary>
        private void UpdateStampName(Guid id)
        {
            Action action = () =>
                            {
                                lock (_nodesSync)
                                {
                                    StampNode node;
                                    if (!_stampNodes.TryGetValue(id, out node))
                                        return;
                                    string name = Cache.Names.Get(new ContentId(node.Id, ContentType.Stamp));
                                    node.Text = name;
                                    node.SplitButton.Text = name;
                                    node.Button.Text = name;
                                }
                            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Loads the stamp icon from the icon cache, with the rubber stamp image as the fallback,
        /// and adds it under a new key for the same reason as the magnet icons.
        /// </summary>
        private void UpdateStampIcon(Guid id)
        {
            Action action = () =>
            {
                lock (_nodesSync)
                {
                    StampNode node;
                    treeView.BeginUpdate();
                    try
                    {
                        if (!_stampNodes.TryGetValue(id, out node))
                            return;
                        // Set new image.
                        Image image = Cache.Icons.Get16(new ContentId(node.Id, ContentType.Stamp), "rubberstamp", Images16.Rubberstamp);
                        string key = Guid.NewGuid().ToString();
                        _imageKeyById[node.Id] = key;
                        treeView.ImageList.Images.Add(key, image);
                        node.ImageKey = key;
                        node.SelectedImageKey = key;
                        node.SplitButton.Image = image;
                        node.Button.Image = image;
                    }
                    finally
                    {
                        treeView.EndUpdate();
                    }
                }
            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        private void UpdateContentName(Guid id)
        {
            Action action = () => Tools.UpdateContentName(contentsListView, id);
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Only the icon and preview views show images that can change. Other views ignore the
        /// event.
        /// </summary>
        private void UpdateContentIcon(Guid id)
        {
            Action action = () =>
                            {
                                switch (LvViewType)
                                {
                                    case ListViewViewType.Icons:
                                        Tools.UpdateContentIcon(contentsListView, id, true);
                                        break;
                                    case ListViewViewType.Preview:
                                        Tools.UpdatePreviewIcon(contentsListView, id);
                                        break;
                                }
                            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Preview images matter only in the preview view, so the event is dropped early in any
        /// other view.
        /// </summary>
        private void PreviewIconLoaded(Guid id)
        {
            if (LvViewType != ListViewViewType.Preview)
                return;
            Action action = () => Tools.UpdatePreviewIcon(contentsListView, id);
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Updates the tracked menu item's title under the lock. Ids that are no longer tracked are
        /// ignored.
        /// </summary>
        private void UpdateMenuItemTitle(Guid id)
        {
            ToolStripItem item;
            lock (_contextMenuItemSync)
            {
                if (!_contexMenuItemsWithChangeableImage.TryGetValue(id, out item))
                    return;
                item.Text = ((ContentMenuDef)item.Tag).Title;
            }
        }

        private void UpdateMenuItemIcon(Guid id)
        {
            ToolStripItem item;
            lock (_contextMenuItemSync)
            {
                if (!_contexMenuItemsWithChangeableImage.TryGetValue(id, out item))
                    return;
                item.Image = ((ContentMenuDef)item.Tag).Image16;
            }
        }

        /// <summary>
        /// After a group change, the role-dependent nodes are checked again and the current page is
        /// reloaded.
        /// </summary>
        private void GroupChanged(Guid groupId)
        {
            Action action = () =>
            {
                SetDesktopNode();
                SetStampsManagementNode();
                ShowContent();
            };
            if (InvokeRequired)
                Invoke(action);
            else
                action();
        }

        /// <summary>
        /// Refreshes the header, the role nodes and the not-assigned count, then selects the
        /// requested magnet. Guid.Empty stands for content without a magnet. A missing magnet, or a
        /// count of 0, just shows the current area. Finally the main form brings this dialog
        /// forward.
        /// </summary>
        private void ShowGroup(Guid? selectedMagnetId)
        {
            SuspendLayout();
            try
            {
                string groupName = Cache.Names.Get(new ContentId(_groupId, ContentType.Group));
                Text = groupName;
                headerLabel.Text = groupName;
                headerIcon.Image = Cache.Icons.Get32(new ContentId(_groupId, ContentType.Group), "group", Images32.Group);
                SetDesktopNode();
                SetStampsManagementNode();
                SetNotAssignedContentNode();
                if (selectedMagnetId == null)
                    ShowContent();
                else
                {
                    if (selectedMagnetId.Value == Guid.Empty)
                    {
                        if (_notAssignedContentCount > 0)
                        {
                            TreeNode node = _notAssignedContentNode;
                            treeView.SelectedNode = node;
                            TreeViewAfterSelect(treeView, new TreeViewEventArgs(node));
                            NodeSelected(_notAssignedContentNode, direct: false);
                        }
                        else
                            ShowContent();
                    }
                    else
                    {
                        MagnetNode node;
                        if (_magnetNodes.TryGetValue(selectedMagnetId.Value, out node))
                            NodeSelected(node, direct: false);
                        else
                            ShowContent();
                    }
                }
            }
            finally
            {
                ResumeLayout();
            }
            Program.MainForm.ShowGroup(this);
        }

        /// <summary>
        /// Leaves the registry first, so static calls no longer find this dialog. Then it removes
        /// every subscription, empties the list and clears the nodes, which unsubscribes each
        /// magnet and stamp. It rebuilds the toolbox if it shows this group, and finally switches
        /// the main form to another open dialog or closes the group view.
        /// </summary>
        private void Close()
        {
            Dialogs.Remove(_groupId);

            GroupEventHolder ge = GroupEventHolder.Get(_groupId);
            ge.GroupChanged -= GroupChanged;

            Tools.FillContentListView(contentsListView, NoContent, UpdateContentName, UpdateContentIcon, PreviewIconLoaded, ListViewViewType.List);
            ContentEventHolder uh = ContentEventHolder.Get(LogonDialog.AuthenticatedUserId);
            uh.IconChanged -= UpdateUserIcon;

            ContentEventHolder gh = ContentEventHolder.Get(_groupId);
            gh.NameChanged -= UpdateGroupName;
            gh.IconChanged -= UpdateGroupIcon;

            _contentNode.Clear();
            _stampsNode.Clear();
            _fieldsNode.Clear();

            var group = Program.MainForm.Toolbox.Content as IGroupBase;
            if (group != null && group.GroupId == _groupId)
                Program.MainForm.Toolbox.Rebuild(group);

            if (Dialogs.Count > 0)
                Program.MainForm.ShowGroup(Dialogs.Values.First());
            else
                Program.MainForm.CloseGroup(this);
        }

        #endregion

        #region Properties

        internal Guid GroupId
        {
            get
            {
                return _groupId;
            }
        }

        /// <summary>
        /// The desktop area has no preview view, so Preview falls back to Icons there.
        /// </summary>
        private ListViewViewType LvViewType
        {
            get
            {
                return _nodeArea == NodeArea.Desktop && _viewType == ListViewViewType.Preview ? ListViewViewType.Icons : _viewType;
            }
        }

        /// <summary>
        /// Setting the same value does nothing. A new value refills the list only when content has
        /// already been loaded.
        /// </summary>
        internal ListViewViewType ViewType
        {
            get
            {
                return _viewType;
            }
            set
            {
                if (value == _viewType)
                    return;
                _viewType = value;
                if (_actualContent != null)
                    Tools.FillContentListView(contentsListView, _actualContent, UpdateContentName, UpdateContentIcon, PreviewIconLoaded, LvViewType);
            }
        }

        /// <summary>
        /// Loads the cache once, with a second check under the lock. A failed request returns an
        /// empty array without caching it, so the next call tries again. Callers get a copy of the
        /// list.
        /// </summary>
        private TorviviaStamp[] GetStamps()
        {
            if (_stamps == null)
                lock (_stampsSync)
                {
                    if (_stamps == null)
                    {
                        var response = Tools.GetStamps(new GetStampsArg { GroupId = _groupId });
                        if (response.Result != Result.Success)
                            return NoStamps;
                        _stamps = new List<TorviviaStamp>(response.Stamps ?? NoStamps);
                    }
                }
            return _stamps.ToArray();
        }

        /// <summary>
        /// Returns null while the cache is not loaded, even if the stamp exists on the server.
        /// </summary>
        private TorviviaStamp GetStamp(Guid id)
        {
            lock (_stampsSync)
                return _stamps == null ? null : _stamps.Find(st => st.Id == id);
        }

        /// <summary>
        /// Searches the magnet nodes first, then the cached stamps, then the server items in the
        /// list.
        /// </summary>
        private TorviviaContent GetContentById(Guid id)
        {
            MagnetNode node;
            if (_magnetNodes.TryGetValue(id, out node))
                return node.Magnet;
            return GetStamp(id) ?? (from TorviviaContent cont in contentsListView.Items.Cast<ListViewItem>().Select(item => item.Tag).OfType<TorviviaContent>()
                                    where cont != null && cont.Id == id
                                    select cont).FirstOrDefault();
        }

        /// <summary>
        /// Scans the listed server items for an archive end date still in the future. Once one is
        /// found, the result is cached as true.
        /// </summary>
        private bool HasArchivedContent()
        {
            return _hasArchivedContent ||
                   (_hasArchivedContent = contentsListView.Items.Cast<ListViewItem>().Select(item => item.Tag).OfType<TorviviaContent>()
                                                          .Any(cont => cont != null && cont.ArchiveEndDate > DateTime.Now.Ticks));
        }

        [NotNull]
        private TorviviaMagnet[] GetMagnets()
        {
            lock (_nodesSync)
                return _magnetNodes.Select(mb => mb.Magnet).ToArray();
        }

        /// <summary>
        /// Refreshes the list items, then the magnets, then the stamps among the changed ids. Each
        /// step makes its own server request.
        /// </summary>
        private void DoUpdateContent(Guid[] contentIds)
        {
            UpdateContents(contentIds);
            UpdateMagnets(contentIds);
            UpdateStamps(contentIds);
        }

        /// <summary>
        /// Collects the listed items whose id changed and reloads them in one request. Each item
        /// then gets the new object as its Tag and a refreshed icon. Nothing happens when no listed
        /// item matches.
        /// </summary>
        private void UpdateContents(Guid[] contentIds)
        {
            lock (_contentSync)
            {
                Guid id;
                var items = new Dictionary<Guid, ListViewItem>();
                foreach (ListViewItem item in contentsListView.Items)
                    if (Array.IndexOf(contentIds, id = ((ITorviviaContent)item.Tag).Id) >= 0)
                        items[id] = item;
                if (items.Count <= 0)
                    return;
                var response = Tools.GetContentByIds(new GetContentByIdsArg { ContentIds = items.Keys.ToArray() });
                if (response.Result != Result.Success || response.Contents == null)
                    return;
                foreach (TorviviaContent fullContent in response.Contents)
                {
                    items[fullContent.Id].Tag = fullContent;
                    UpdateContentIcon(fullContent.Id);
                }
            }
        }

        /// <summary>
        /// Reloads only the magnets that are in the tree and swaps the new objects into their
        /// nodes. Names and icons are updated by their own events.
        /// </summary>
        private void UpdateMagnets(Guid[] contentIds)
        {
            lock (_nodesSync)
            {
                Guid[] magnetIds = _magnetNodes.Select(node => node.Id).Intersect(contentIds).ToArray();
                if (magnetIds.Length <= 0)
                    return;
                var response = Tools.GetMagnetsByIds(new GetMagnetsByIdsArg { MagnetIds = magnetIds });
                if (response.Result != Result.Success || response.Magnets == null)
                    return;
                foreach (TorviviaMagnet magnet in response.Magnets)
                    _magnetNodes[magnet.Id].Magnet = magnet;
            }
        }

        /// <summary>
        /// Splits the cache into unchanged and changed stamps and reloads only the changed ones.
        /// The rebuilt cache lists the unchanged stamps first and the reloaded ones after them. A
        /// failed request leaves the cache as it was.
        /// </summary>
        private void UpdateStamps(Guid[] contentIds)
        {
            lock (_stampsSync)
            {
                if (_stamps == null)
                    return;
                var stampsNotUpdate = new List<TorviviaStamp>(_stamps.Count);
                var stampsToUpdate = new List<TorviviaStamp>(Math.Min(contentIds.Length, _stamps.Count));
                foreach (TorviviaStamp stamp in _stamps)
                    (Array.IndexOf(contentIds, stamp.Id) < 0 ? stampsNotUpdate : stampsToUpdate).Add(stamp);
                if (stampsToUpdate.Count <= 0)
                    return;
                var response = Tools.GetStampsByIds(new GetStampsByIdsArg { StampIds = stampsToUpdate.ConvertAll(st => st.Id).ToArray() });
                if (response.Result != Result.Success || response.Stamps == null)
                    return;
                stampsNotUpdate.AddRange(response.Stamps);
                _stamps = stampsNotUpdate;
            }
        }

        /// <summary>
        /// Double-clicking the header, its icon or its label shows the group in the toolbox.
        /// </summary>
        private void ShowGroupInToolbox(object sender, EventArgs e)
        {
            Program.MainForm.Toolbox.Show(Groups.Instance.TryGetGroup(_groupId), forMagnifier: true);
        }

        /// <summary>
        /// Editors are switched to the desktop area first. Then exactly the item with the id is
        /// selected, and the dialog is brought forward.
        /// </summary>
        private void SelectCheckedOutContent(Guid contentId)
        {
            if (Groups.Instance.IsEditor(_groupId))
                NodeSelected(_desktopNode, direct: false);
            foreach (ListViewItem item in contentsListView.Items)
                item.Selected = ((ITorviviaContent)item.Tag).Id == contentId;
            contentsListView.Select();
            Program.MainForm.ShowGroup(this);
        }

        /// <summary>
        /// Only the desktop and content areas take files. Folders are expanded recursively, and
        /// hidden files or files whose attributes cannot be read are skipped. The upload and the
        /// reload run under the content lock, after the target node has been selected.
        /// </summary>
        private void DropFiles(DragEventArgs e, GroupDialogNode node)
        {
            NodeArea nodeArea = node.NodeArea;
            if (nodeArea != NodeArea.Desktop && nodeArea != NodeArea.Content)
                return;
            var droppedItems = e.Data.GetData(DataFormats.FileDrop) as string[];
            if (droppedItems == null || droppedItems.Length == 0)
                return;
            var fileNames = new List<string>();
            foreach (var item in droppedItems)
            {
                if (File.Exists(item))
                {
                    fileNames.Add(item);
                    continue;
                }
                if (Directory.Exists(item))
                    fileNames.AddRange(Array.FindAll(Directory.GetFiles(item, "*", SearchOption.AllDirectories), file =>
                       {
                           try
                           {
                               return (new FileInfo(file).Attributes & FileAttributes.Hidden) == 0;
                           }
                           catch
                           {
                               return false;
                           }
                       }));
            }
            if (fileNames.Count <= 0)
                return;
            lock (_contentSync)
            {
                NodeSelected(node, direct: true);
                if (nodeArea == NodeArea.Desktop)
                    TorviviaGroup.DragFilesOnDesktop(PersonalDesktop.AllContents.GetGroup(_groupId), fileNames.ToArray());
                else
                    TorviviaGroup.DragFiles(_groupId, fileNames);
                ShowContent();
            }
        }

        /// <summary>
        /// Opens the main form's search tab for this group.
        /// </summary>
        private void SearchButtonClick(object sender, EventArgs e)
        {
            Program.MainForm.ShowSearchTab(_groupId);
        }

        #endregion
    }
}
