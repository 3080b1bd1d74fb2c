/*
 * Keeps a static registry of open group controls keyed by group id, and defines the tree nodes
 * that make up a group's navigation tree. The static entry points look up the control for a group
 * and run the matching instance method through InvokeAction or InvokeFunc. When no control is
 * registered, GetStamps asks the service instead and the other entry points do nothing.
 * GroupControlNode is a TreeNode whose child list is mirrored into the drop-down of a toolstrip
 * split button, and each node tracks a busy status that decorates its text. Subclasses supply the
 * node's Id and ToolboxItem. Magnet nodes register themselves in the control's _magnetNodes list,
 * condition nodes in its _conditionNodes map, and both are built and rebuilt as the tree changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;

using Torvivia.ClientExceptions;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;

using ZALVITRO.FormsUtilities;
using ZALVITRO.TSCollections;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;

using JetBrains.ReSharper.Annotations;

using DragEventArgs = System.Windows.Forms.DragEventArgs;
using DragEventHandler = System.Windows.Forms.DragEventHandler;
using TreeNodeCollection = System.Windows.Forms.TreeNodeCollection;

namespace Torvivia.WindowsClient
{
	public sealed partial class GroupControl : UserControl
	{
		/// <summary>
		/// Maps each group id to its open control. Every static method below resolves its target
		/// here, so a group without an entry is either fetched from the service or ignored.
		/// </summary>
		[NotNull]
		private static readonly Dictionary<Guid, GroupControl> GroupControls
			= new Dictionary<Guid, GroupControl>(GuidComparer.Instance);

		[NotNull, UsedImplicitly]
		private static readonly Dictionary<Guid, DateTime> UpdateContentHistory
			= new Dictionary<Guid, DateTime>(GuidComparer.Instance);

		[NotNull]
		internal static TorviviaStamp[] GetStamps(Guid groupId)
		{
			GroupControl groupControl;
			// If the group is open, its stamps come from the control itself, read on the control's
			// thread.
			if (GroupControls.TryGetValue(groupId, out groupControl))
			{
				return groupControl.InvokeFunc(groupControl.GetStamps);
			}

			// If the group is not open, the stamps are fetched from the service. Any result other
			// than Successfully passes null to NullToEmpty instead of the response's stamps.
			GetStampsResponse response = ServiceClient.GetStamps(new GetStampsArg(groupId));
			return (response.Result == GetStampsResult.Successfully ? response.Stamps : null).NullToEmpty();
		}

		/// <summary>
		/// Resets the resources by closing all group controls.
		/// </summary>
		internal static void ResetResources()
		{
			// Iterates over a copy of the values, so the dictionary can change while controls are
			// closed without invalidating the enumeration.
			foreach (GroupControl groupControl in GroupControls.Values.ToArray())
			{
				groupControl.Close();
			}
		}

		/// <summary>
		/// Marshals <see cref="GroupControl.UpdateContextMenu"/> to GUI-thread.
		/// </summary>
		/// <param name="groupId">The group id.</param>
		internal static void UpdateContextMenu(Guid groupId)
		{
			GroupControl groupControl;
			// If no control is registered for the group, the request is dropped without error; the
			// same holds for every marshalling method below.
			if (GroupControls.TryGetValue(groupId, out groupControl))
			{
				groupControl.InvokeAction(groupControl.UpdateContextMenu);
			}
		}

		/// <summary>
		/// Marshals <see cref="GroupControl.AddClickFinderCondition"/> to GUI-thread.
		/// </summary>
		/// <param name="groupId">The group id.</param>
		/// <param name="conditionIds">The condition ids.</param>
		internal static void AddClickFinderCondition(Guid groupId, Guid[] conditionIds)
		{
			GroupControl groupControl;
			if (GroupControls.TryGetValue(groupId, out groupControl))
			{
				groupControl.InvokeAction(groupControl.AddClickFinderCondition, conditionIds);
			}
		}

		/// <summary>
		/// Marshals <see cref="GroupControl.RemoveClickFinderCondition"/> to GUI-thread.
		/// </summary>
		/// <param name="groupId">The group id.</param>
		/// <param name="conditionId">The condition id.</param>
		internal static void RemoveClickFinderCondition(Guid groupId, Guid conditionId)
		{
			GroupControl groupControl;
			if (GroupControls.TryGetValue(groupId, out groupControl))
			{
				groupControl.InvokeAction(groupControl.RemoveClickFinderCondition, conditionId);
			}
		}

		/// <summary>
		/// Marshals <see cref="GroupControl.RebuildClickFinder"/> to GUI-thread.
		/// </summary>
		/// <param name="groupId">The group id.</param>
		internal static void RebuildClickFinder(Guid groupId)
		{
			GroupControl groupControl;
			if (GroupControls.TryGetValue(groupId, out groupControl))
			{
				groupControl.InvokeAction(groupControl.RebuildClickFinder);
			}
		}

		/// <summary>
		/// Marshals <see cref="GroupControl.ShowBranchColumns"/> to GUI-thread.
		/// </summary>
		/// <param name="branchColumns">The branch columns descriptor.</param>
		internal static void ShowBranchColumns([NotNull] BranchColumns branchColumns)
		{
			GroupControl groupControl;
			// The target group is taken from the branch id, not passed separately.
			if (GroupControls.TryGetValue(branchColumns.BranchId.GroupId, out groupControl))
			{
				groupControl.InvokeAction(groupControl.ShowBranchColumns, branchColumns.BranchId, branchColumns.Personal);
			}
		}

		/// <summary>
		/// A toolstrip button tied to its tree node. Ampersands are doubled so ToolStrip shows them
		/// literally instead of treating them as mnemonic markers.
		/// </summary>
		private sealed class ButtonWithNode : ToolStripButton, IItemWithNode
		{
			#region Constructors

			public ButtonWithNode(string text, Images16 image, GroupControlNode node, EventHandler onClick)
				: base(text.Replace("&", "&&"), image.Image)
			{
				_node = node;
				Click += onClick;
				SetProperties();
			}

			#endregion

			private readonly GroupControlNode _node;
			[NotNull]
			public GroupControlNode Node
			{
				get { return _node; }
			}

			private void SetProperties()
			{
				// Measures the preferred size against a 1024x768 bound and fixes Width to it. Each
				// InvalidOperationException counts toward a limit of five attempts; once the limit
				// is reached, the button keeps its default width.
				bool success = false;
				int numTries = 0;
				while (!success && numTries < 5)
				{
					try
					{
						Size size = GetPreferredSize(new Size(1024, 768));
						Width = size.Width;
						AutoToolTip = false;

						success = true;
					}
					catch (Exception x)
					{
						if (x is InvalidOperationException)
						{
							numTries++;
						}
						else
						{
							new TorviviaClientException("ButtonWithNode.GetSize: " + x, true);
						}
					}
				}
			}
		}

		/// <summary>
		/// A split button whose drop-down arrow stays hidden (width 0) until the first child button
		/// is added. The original arrow width is saved in the constructor so that Add and Insert
		/// can restore it.
		/// </summary>
		private sealed class SplitButtonWithNode : ToolStripSplitButton, IItemWithNode
		{
			private readonly GroupControlNode _node;
			private readonly int _dropDownButtonWidth;

			public SplitButtonWithNode([NotNull]string text, [NotNull]Images16 image, [NotNull]GroupControlNode node, [NotNull]EventHandler onClick)
				: base(text.Replace("&", "&&"), image.Image)
			{
				_node = node;
				ButtonClick += onClick;
				_dropDownButtonWidth = DropDownButtonWidth;
				// Hides the arrow while the drop-down is still empty.
				DropDownButtonWidth = 0;
				AutoToolTip = false;
			}

			[NotNull]
			public GroupControlNode Node
			{
				get { return _node; }
			}

			public void Add([NotNull]ButtonWithNode button)
			{
				DropDownItems.Add(button);
				DropDownButtonWidth = _dropDownButtonWidth;
			}

			public void Insert(int index, [NotNull]ButtonWithNode button)
			{
				DropDownItems.Insert(index, button);
				DropDownButtonWidth = _dropDownButtonWidth;
			}

			public void Remove([NotNull]ButtonWithNode button)
			{
				// Removing a button leaves the arrow width as it is, even when the drop-down
				// becomes empty.
				DropDownItems.Remove(button);
			}
		}

		/// <summary>
		/// The base tree node for all group areas. It can be keyed either by its Guid Id or by its
		/// NodeArea, and it creates its toolstrip buttons on demand.
		/// </summary>
		private abstract class GroupControlNode : TreeNode, IImmutableKey<Guid>, IImmutableKey<NodeArea>
		{
			public readonly NodeArea NodeArea;

			private IToolboxItem _content;

			private readonly EventHandler _onClick;
			private readonly Images16 _image16;

			private SplitButtonWithNode _splitButton;
			private ButtonWithNode _button;

			[NotNull]
			public SplitButtonWithNode SplitButton
			{
				get
				{
					// Created on first access from the node's Text at that moment. Afterwards
					// SetText updates the split button's text, but not the plain Button's.
					return _splitButton ?? (_splitButton = new SplitButtonWithNode(Text, _image16, this, _onClick));
				}
			}

			[NotNull]
			public ButtonWithNode Button
			{
				get
				{
					return _button ?? (_button = new ButtonWithNode(Text, _image16, this, _onClick));
				}
			}

			/// <summary>
			/// Node ID.
			/// </summary>
			public abstract Guid Id { get; }

			/// <summary>
			/// Gets <see cref="IToolboxItem"/>.
			/// </summary>
			[CanBeNull]
			public virtual IToolboxItem ToolboxItem
			{
				get { return _content; }
				protected set { _content = value; }
			}

			private NodeStatus _currentStatus;
			private string _initialNodeText;
			private readonly object _nodeStatusSync = new object();
			private TreeNode _dummyNode;

			#region Constructors

			/// <summary>
			/// This constructor takes both tree icons from image16 and defers creating the buttons.
			/// The second constructor derives image16 from the content, and the third creates both
			/// buttons immediately.
			/// </summary>
			protected GroupControlNode([NotNull]string text, [NotNull]Images16 image16, NodeArea nodeArea, [NotNull]EventHandler onClick, [CanBeNull]IToolboxItem content = null)
				: base(text)
			{
				ImageKey = image16.Key;
				SelectedImageKey = image16.Key;
				NodeArea = nodeArea;
				_content = content;
				_onClick = onClick;
				_image16 = image16;
			}

			protected GroupControlNode([NotNull]string text, [NotNull]string imageKey, NodeArea nodeArea, [NotNull]EventHandler onClick, [NotNull]IToolboxItem content)
				: base(text)
			{
				ImageKey = imageKey;
				SelectedImageKey = imageKey;
				NodeArea = nodeArea;
				_content = content;
				_onClick = onClick;
				_image16 = content.Image16();
			}

			protected GroupControlNode([NotNull]string text, [NotNull]string imageKey, [NotNull]Images16 image, NodeArea nodeArea, [NotNull]EventHandler onClick)
				: base(text)
			{
				ImageKey = imageKey;
				SelectedImageKey = imageKey;
				NodeArea = nodeArea;
				_onClick = onClick;
				_splitButton = new SplitButtonWithNode(text, image, this, onClick);
				_button = new ButtonWithNode(text, image, this, onClick);
			}

			/// <summary>
			/// This constructor is used for <see cref="MagnetNode.NonExistingMagnetNode"/>.
			/// </summary>
			protected GroupControlNode()
			{
			}

			#endregion

			#region TreeNode

			/// <summary>
			/// If count is zero, the resource text is shown as is. Otherwise count is formatted
			/// with the countId resource, or with plain "{0}" when countId is null, then
			/// parenthesized and appended to the text.
			/// </summary>
			public void SetText(string textId, long count = 0, string countId = null)
			{
				string text = ResourceStrings.Get(textId);
				if (count != 0)
				{
					text = text.AppendWord(((countId == null) ? "{0}" : ResourceStrings.Get(countId)).Format(count).Parenthesize());
				}
				Text = text;
				if (_splitButton != null) _splitButton.Text = text;
			}

			/// <summary>
			/// Add, Insert and Remove keep Nodes and the split button's drop-down in step, so the
			/// same index refers to matching entries in both. The dummy loading node is added to
			/// Nodes only.
			/// </summary>
			public void Add([NotNull]GroupControlNode node)
			{
				Nodes.Add(node);
				SplitButton.Add(node.Button);
			}

			public void Insert(int index, [NotNull]GroupControlNode node)
			{
				Nodes.Insert(index, node);
				SplitButton.Insert(index, node.Button);
			}

			public void Remove([NotNull]GroupControlNode node)
			{
				Nodes.Remove(node);
				SplitButton.Remove(node.Button);
			}

			/// <summary>
			/// Recurses first so that subclasses such as MagnetNode can detach their handlers, then
			/// empties both the tree children and the drop-down. Accessing SplitButton creates it
			/// if it does not exist yet.
			/// </summary>
			public virtual void Clear()
			{
				foreach (TreeNode node in Nodes)
				{
					var groupControlNode = node as GroupControlNode;
					if (groupControlNode != null)
					{
						groupControlNode.Clear();
					}
				}
				Nodes.Clear();
				SplitButton.DropDownItems.Clear();
			}

			#endregion

			public void AddDummyNode()
			{
				// Removes any earlier placeholder first, so at most one loading node exists. It
				// copies this node's icon.
				RemoveDummyNode();
				_dummyNode = new TreeNode(ResourceStrings.Get("GroupControl.NodeLoading")) { ImageKey = ImageKey, SelectedImageKey = SelectedImageKey };
				Nodes.Add(_dummyNode);
			}

			public void RemoveDummyNode()
			{
				if (_dummyNode == null) return;

				// The placeholder may already be gone, for example after Nodes.Clear, so removal
				// is only attempted when it is still present.
				if (Nodes.Contains(_dummyNode))
				{
					Nodes.Remove(_dummyNode);
				}

				_dummyNode = null;
			}

			public bool IsWorking
			{
				get
				{
					lock (_nodeStatusSync)
					{
						return _currentStatus != NodeStatus.None;
					}
				}
			}

			/// <summary>
			/// Switching from None to a busy status saves the plain text and shows the status
			/// resource formatted with it. A busy node ignores any further busy status, and any
			/// switch to None restores the saved text. Example: Text "Orders" with LoadingMagnet
			/// shows resource "GroupControl.NodeStatus.LoadingMagnet" formatted with "Orders".
			/// </summary>
			public void SetStatus(NodeStatus status, GroupControl groupControl = null)
			{
				string newNodeText;
				lock (_nodeStatusSync)
				{
					if (status != NodeStatus.None && _currentStatus != NodeStatus.None) return;

					if (_currentStatus == NodeStatus.None && status != NodeStatus.None)
					{
						_currentStatus = status;
						// The plain text is captured each time the node turns busy, so a name
						// changed since its last load is the one restored; this branch runs only
						// while the node is not busy, so the text is not the status-decorated one.
						_initialNodeText = Text;
						newNodeText = ResourceStrings.Get("GroupControl.NodeStatus." + status).Format(Text);
					}
					else
					{
						_currentStatus = status;
						newNodeText = _initialNodeText;
					}
				}
				// The new text is decided under the lock but applied outside it. With a control
				// whose tree needs invoking, the change is posted asynchronously through
				// BeginInvoke; otherwise it is applied at once.
				Action action = delegate { Text = newNodeText; };
				if (groupControl != null && groupControl.treeView.InvokeRequired)
				{
					groupControl.treeView.BeginInvoke(action);
				}
				else
				{
					action();
				}
			}

			/// <summary>
			/// Explicit keys that let the same node be stored in collections keyed by Id or by
			/// NodeArea.
			/// </summary>
			Guid IImmutableKey<Guid>.ImmutableKey { get { return Id; } }
			NodeArea IImmutableKey<NodeArea>.ImmutableKey { get { return NodeArea; } }

			public enum NodeStatus : byte
			{
				None,
				LoadingClickFinder,
				LoadingMagnet
			}
		}

		/// <summary>
		/// Main root nodes.
		/// </summary>
		private class MainNode : GroupControlNode
		{
			/// <summary>
			/// Used by the ToolboxItem switches to build the area's item.
			/// </summary>
			protected readonly Guid GroupId;

			public MainNode([NotNull]string text, [NotNull]Images16 image16, NodeArea nodeArea, Guid groupId, [NotNull]EventHandler onClick)
				: base(text, image16, nodeArea, onClick)
			{
				GroupId = groupId;
			}

			public MainNode([NotNull]string text, [NotNull]string imageKey, [NotNull]Images16 image, NodeArea nodeArea, Guid groupId, [NotNull]EventHandler onClick)
				: base(text, imageKey, image, nodeArea, onClick)
			{
				GroupId = groupId;
			}

			public override Guid Id
			{
				// Every root node reports Guid.Empty as its Id, so roots are told apart by
				// NodeArea rather than by Id.
				get { return Guid.Empty; }
			}

			// ReSharper disable once PossibleNullReferenceException
			public override IToolboxItem ToolboxItem
			{
				get
				{
					// Most areas return a newly constructed item on each access; Desktop and
					// Clipboard are looked up instead. An area not listed throws
					// NotSupportedValueException.
					switch (NodeArea)
					{
						case NodeArea.Desktop:
							return PersonalDesktop.AllContents.GetGroup(GroupId);
						case NodeArea.Content:
							return new RootOfGroup(GroupId);
						case NodeArea.ClickFinder:
						{
							return new ClickFinder(GroupId);
						}
						case NodeArea.Clipboard:
							return GroupContentClipboard.Get(GroupId);
						case NodeArea.StampsManagement:
							return new StampsManagement(GroupId);
						case NodeArea.Stamps:
							return new StampsOfGroup(GroupId);
						case NodeArea.Fields:
							return new FieldsOfGroup(GroupId);
					}
					throw new NotSupportedValueException<NodeArea>(NodeArea);
				}
			}
		}

		/// <summary>
		/// Sub-main root nodes.
		/// </summary>
		private sealed class SubMainNode : MainNode
		{
			private readonly SubNodeType _subNodeType;

			public SubMainNode(
				[NotNull]string text,
				[NotNull]Images16 image16,
				NodeArea nodeArea,
				SubNodeType subNodeType,
				Guid groupId,
				[NotNull]EventHandler onClick
			)
				: base(text, image16, nodeArea, groupId, onClick)
			{
				_subNodeType = subNodeType;
			}

			// ReSharper disable once PossibleNullReferenceException
			public override IToolboxItem ToolboxItem
			{
				get
				{
					// NotAssignedContent is the only supported sub-node type; any other value
					// throws.
					switch (_subNodeType)
					{
						case SubNodeType.NotAssignedContent:
							return new NotAssignedContentOfGroup(GroupId);
					}
					throw new NotSupportedValueException<SubNodeType>(_subNodeType);
				}
			}
		}

		private sealed class MagnetNode : GroupControlNode
		{
			public TorviviaMagnet Magnet
			{
				get { return _magnet; }
				// Setting the magnet also replaces the base ToolboxItem, so both always refer to
				// the same object.
				set { ToolboxItem = _magnet = value; }
			}

			/// <summary>
			/// This constructor is used only at the creation of <see cref="NonExistingMagnetNode"/>.
			/// </summary>
			private MagnetNode()
			{
				_magnet = new TorviviaMagnet();
			}

			/// <summary>
			/// Subscribes the control's name and icon handlers for this magnet and adds the node to
			/// the control's _magnetNodes list. Clear reverses both steps, so the subscriptions
			/// last until Clear runs.
			/// </summary>
			public MagnetNode([NotNull]TorviviaMagnet magnet, [NotNull]string imageKey, [NotNull]GroupControl groupControl)
				: base(magnet.Name, imageKey, NodeArea.Content, groupControl.NavButtonClicked, magnet)
			{
				_magnet = magnet;
				_groupControl = groupControl;
				ContentEventHolder contentEventHolder = ContentEventHolder.Get(magnet.Id);
				contentEventHolder.NameChanged += groupControl.UpdateMagnetName;
				contentEventHolder.IconChanged += groupControl.UpdateMagnetIcon;
				_groupControl._magnetNodes.Add(this);
			}

			public override void Clear()
			{
				ContentEventHolder contentEventHolder = ContentEventHolder.Get(Magnet.Id);
				contentEventHolder.NameChanged -= _groupControl.UpdateMagnetName;
				contentEventHolder.IconChanged -= _groupControl.UpdateMagnetIcon;
				_groupControl._magnetNodes.Remove(this);
				base.Clear();
			}

			public override Guid Id
			{
				get { return Magnet.Id; }
			}

			public bool BuildInProgress { get; set; }

			private TorviviaMagnet _magnet;
			private readonly GroupControl _groupControl;

			/// <summary>
			/// A shared placeholder instance built with an empty magnet and no group control.
			/// </summary>
			public static readonly MagnetNode NonExistingMagnetNode = new MagnetNode();
		}

		private sealed partial class ConditionNode : GroupControlNode
		{
			public override Guid Id { get { return _id; } }

			private Condition Condition { get; set; }

			private bool BuildInProgress { get; set; }

			private bool Expanded { get; set; }

			private bool Seperator { get; set; }

			internal string DisplayName
			{
				get
				{
					// Cached after the first non-empty result; an empty string is recomputed on
					// every read.
					if (!_displayName.IsNullOrEmpty()) return _displayName;
					return _displayName = GetConditionString(Condition, _groupControl.GroupId);
				}
			}

			private Guid FieldId
			{
				get
				{
					// Caches the first field of a MultiFieldCondition. For other condition types
					// the value stays Guid.Empty, so the lookup repeats on every read.
					if (_fieldId.IsNotEmpty())
					{
						return _fieldId;
					}

					var condition = Condition as MultiFieldCondition;
					if (condition != null)
					{
						_fieldId = condition.FieldIds[0].FieldId;
					}
					return _fieldId;
				}
			}

			private readonly Dictionary<Guid, Condition> _childConditions= new Dictionary<Guid, Condition>(GuidComparer.Instance);

			#region Constructors

			private ConditionNode(
				[NotNull]GroupControl groupControl,
				[NotNull]Condition condition,
				Condition[] childConditions = null,
				bool virtualNode = false,
				bool seperator = false
			)
				: base(GetConditionString(condition, groupControl.GroupId), GetConditionImage(condition, seperator), NodeArea.ClickFinder, groupControl.NavButtonClicked)
			{
				if (childConditions != null)
				{
					// Indexes the child conditions by Id; ToDictionary throws ArgumentException if
					// two of them share an Id.
					_childConditions = childConditions.ToDictionary(c => c.Id);
				}
				Condition = condition;
				_groupControl = groupControl;
				_virtualNode = virtualNode;
				// A condition without an Id still gets a unique node Id, but only conditions with
				// a real Id are registered below.
				_id = condition.Id.IsEmpty() ? Guid.NewGuid() : condition.Id;
				Seperator = seperator;
				if (condition.Id.IsNotEmpty())
				{
					List<ConditionNode> nodes;
					// A list is kept per condition id because the same condition can appear under
					// several parent nodes.
					if (!groupControl._conditionNodes.TryGetValue(_id, out nodes))
					{
						groupControl._conditionNodes[_id] = nodes = new List<ConditionNode>();
					}
					nodes.Add(this);
				}
			}

			#endregion

			#region Building of tree

			private static void AddConditionsToGeneralConditions(GroupControl groupControl, IEnumerable<Condition> conds)
			{
				foreach (Condition cond in conds)
				{
					AddConditionToGeneralConditions(groupControl, cond);
				}
			}

			private static void AddConditionToGeneralConditions(GroupControl groupControl, Condition cond)
			{
				// Null is ignored, and the first condition stored for an Id wins; later ones with
				// the same Id are not stored.
				if (cond == null) return;
				
				if (!groupControl._conditions.ContainsKey(cond.Id))
				{
					groupControl._conditions[cond.Id] = cond;
				}
			}

			internal static void AddCondition(GroupControl groupControl, GroupControlNode parentNode, Condition cond)
			{
				// Conditions already known to the control are skipped. The new condition is placed
				// using the conditions known before it, and only afterwards recorded.
				if (cond == null || groupControl._conditions.ContainsKey(cond.Id)) return;

				AddConditionToNode(groupControl, parentNode, cond, groupControl._conditions.Values.ToArray());
				AddConditionToGeneralConditions(groupControl, cond);
			}

			private static void AddConditionToNode(
				[NotNull]GroupControl groupControl,
				[NotNull]GroupControlNode parentNode,
				[NotNull]Condition cond,
				[CanBeNull]Condition[] childConditions
			)
			{
				var multiFieldCondition = cond as MultiFieldCondition;
				// Only multi-field conditions are placed in the tree.
				if (multiFieldCondition == null) return;

				// A snapshot is taken before BuildTree runs, so the loop and the nodes handed to
				// BuildTree are those that existed beforehand.
				var conditionNodes = new List<ConditionNode>(parentNode.Nodes.OfType<ConditionNode>());

				foreach (ConditionNode node in conditionNodes)
				{
					// The condition is nested under every existing branch on a different field.
					// Example: with sibling nodes for fields A and B, a new condition on field A
					// recurses into B's node and becomes one of B's children, while A's node is
					// skipped.
					if (!multiFieldCondition.FieldIds[0].FieldId.Equals(node.FieldId))
					{
						AddConditionToNode(groupControl, node, cond, node._childConditions.Values.ToArray());

						if (node.Condition.Id != cond.Id && !node._childConditions.ContainsKey(cond.Id))
						{
							node._childConditions[cond.Id] = cond;
						}
					}
				}

				// New child nodes are built only at the root or under an expanded condition node.
				// A collapsed node still records the condition in _childConditions for later
				// expansion.
				if (parentNode as ConditionNode == null || ((ConditionNode)parentNode).Expanded)
				{
					BuildTree(groupControl, parentNode, cond.WrapInArray(), conditionNodes.ToArray(), childConditions, false);
				}
			}

			#endregion

			#region Retrieval of content

			/// <summary>
			/// A shared cache across all group controls, keyed only by field id, so the groupId
			/// used when a field is first loaded decides the cached values until reload is
			/// requested.
			/// </summary>
			private static Dictionary<Guid, SelectionValueNode[]> _selectionValues;

			/// <summary>
			/// Retrieves the selection values for a specific FieldId
			/// </summary>
			private static SelectionValueNode[] RetrieveSelectionValues(Guid fieldId, Guid groupId, bool reload = false)
			{
				// An empty field id is rejected. Passing reload as true bypasses the cache and
				// overwrites the entry.
				if (fieldId.IsEmpty()) throw new ArgumentException("fieldId may not be empty", "fieldId");
				if (_selectionValues != null && _selectionValues.ContainsKey(fieldId) && !reload) return _selectionValues[fieldId];
				if (_selectionValues == null) _selectionValues = new Dictionary<Guid, SelectionValueNode[]>(GuidComparer.Instance);
				PropertyDefinition propDef = Cache.PropertyDefinitions.Get(fieldId);
				return _selectionValues[fieldId] = SelectionPropDef.GetSelectionValues(propDef, groupId);
			}

			#endregion

			private string _displayName;
			private Guid _fieldId;
			private readonly Guid _id;
			private readonly GroupControl _groupControl;

			private readonly bool _virtualNode;
			private BranchId _branchId;

			public BranchId BranchId
			{
				get
				{
					// Computed lazily, only for field-exists conditions, from the group id and the
					// node's field ids. Other condition types return the stored value unchanged.
					if (_branchId.IsEmpty && Condition.ConditionType == ConditionType.FieldExistsCondition)
					{
						return _branchId = new BranchId(_groupControl.GroupId, Guid.Empty, GetFieldIds());
					}
					return _branchId;
				}
			}
		}
	}
}
