/*
 * Defines the nested tree node types that GroupControl shows for conditions, stamps, field groups
 * and fields. Each node type adds itself to a collection on its owning GroupControl and takes
 * itself out again in its Clear override before calling base.Clear, so those collections only hold
 * nodes that are still live. StampNode also subscribes to name and icon change events for its
 * stamp and unsubscribes in Clear. ConditionNode.RemoveNode removes a subtree from the leaves
 * upward, then walks up through ancestors on the same field and prunes them when nothing
 * meaningful is left under them.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using Torvivia.WindowsClient.Properties;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using Condition = Torvivia.WindowsClient.TorviviaServiceReference.Condition;
using ContextMenuStrip = System.Windows.Forms.ContextMenuStrip;
using CultureInfo = System.Globalization.CultureInfo;
using FieldExistsCondition = Torvivia.WindowsClient.TorviviaServiceReference.FieldExistsCondition;
using FixedRangeDateTimeCondition = Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeDateTimeCondition;
using FixedRangeLongCondition = Torvivia.WindowsClient.TorviviaServiceReference.FixedRangeLongCondition;
using Panel = System.Windows.Forms.Panel;
using PropertyDefinition = Torvivia.WindowsClient.TorviviaServiceReference.PropertyDefinition;
using PropertyGroup = Torvivia.WindowsClient.TorviviaServiceReference.PropertyGroup;
using SelectionContainsAnyIdCondition = Torvivia.WindowsClient.TorviviaServiceReference.SelectionContainsAnyIdCondition;
using StringCondition = Torvivia.WindowsClient.TorviviaServiceReference.StringEqualsCondition;
using Timer = System.Windows.Forms.Timer;

#endregion

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Represents a group (tab) within the main form.
	/// </summary>
	public sealed partial class GroupControl : UserControl
	{
        #region Nested class: ConditionNode

        sealed partial class ConditionNode : GroupControlNode
        {
            /// <summary>
            /// Removes this node and all its descendants, then may remove the parent as well, which
            /// can repeat up the tree one level at a time.
            /// </summary>
            private void RemoveNode()
            {
                // The parent is read before Remove runs, because a detached TreeNode has no Parent
                // any more.
                var parentNode = Parent as ConditionNode;
                // ToList takes a copy first, because each recursive call detaches a child and
                // changes Nodes while it is being enumerated.
                foreach (var node in Nodes.Cast<ConditionNode>().Where(ObjectTool.IsNotNull).ToList())
                {
                    node.RemoveNode();
                }
                _groupControl.treeView.InvokeAction(delegate
                    {
                        // Clear must run before Remove so the node leaves the GroupControl's
                        // lookups while it is still attached.
                        Clear(); // Make sure the node is removed from dictionaries that also keep references to this node
                        Remove(); // Detach the node itself
                        // Parents are only pruned when they filter on the same field. This check
                        // runs after this node has been detached, so it is not counted among the
                        // parent's children.
                        if (parentNode != null && parentNode.FieldId == FieldId)
                        {
                            // For example, a parent with two non-virtual children on this field
                            // survives when the first child is removed. It is pruned when the
                            // second one goes, if its condition Id is empty.
                            if ((parentNode.Nodes.IsNullOrEmpty() && parentNode.Condition.Id.IsEmpty()) || // Parent has no children and its condition has no id
                                parentNode.Condition is FieldExistsCondition || // Parent was a FieldExistsCondition
                                (parentNode.Nodes.HasValues() // or 1. The node has child nodes and
                                 && parentNode.Nodes.Cast<ConditionNode>()
                                              .All(c => c.FieldId != FieldId || c._virtualNode))) // 2. The parent doesn't have any more children that have the same FieldId
                            {
                                parentNode.RemoveNode();
                            }
                        }
                    }, false);
            }

	        public override void Clear()
			{
				List<ConditionNode> referencingNodes;
				// _conditionNodes maps a condition id to every node that shows it. The key is
				// dropped once its list becomes empty, so no empty lists are left behind.
				if (_groupControl._conditionNodes.TryGetValue(_id, out referencingNodes))
				{
					referencingNodes.Remove(this);
					if (referencingNodes.Count <= 0)
						_groupControl._conditionNodes.Remove(_id);
				}
				base.Clear();
			}
        }
        #endregion

        #region Nested class: StampNode

		sealed class StampNode : GroupControlNode
		{
			private readonly Guid _id;
			private readonly GroupControl _groupControl;

			public StampNode(TorviviaStamp stamp, string imageKey, GroupControl groupControl)
				: base(stamp.Name, imageKey, NodeArea.Stamps, groupControl.NavButtonClicked, stamp)
			{
				_id = stamp.Id;
				_groupControl = groupControl;
				// The handlers attached here must be removed in Clear with the same delegates,
				// otherwise the holder keeps calling the GroupControl for a node that has been
				// removed.
				ContentEventHolder evHolder = ContentEventHolder.Get(stamp.Id);
				evHolder.NameChanged += groupControl.UpdateStampName;
				evHolder.IconChanged += groupControl.UpdateStampIcon;
				groupControl._stampNodes.Add(this);
			}

			public override Guid Id
			{
				get { return _id; }
			}

			public override void Clear()
			{
				// Looks up the holder by the same stamp id that was used in the constructor.
				var evHolder = ContentEventHolder.Get(_id);
				evHolder.NameChanged -= _groupControl.UpdateStampName;
				evHolder.IconChanged -= _groupControl.UpdateStampIcon;
				_groupControl._stampNodes.Remove(this);
				base.Clear();
			}
		}
        #endregion

        #region Nested class: FieldGroupNode

		sealed class FieldGroupNode : GroupControlNode
		{
			private readonly PropertyGroup _propGroup;
			private readonly GroupControl _groupControl;

			public FieldGroupNode(PropertyGroup propGroup, [NotNull] GroupControl groupControl)
				: base(propGroup.Caption, Images16.PropGroup, NodeArea.Fields, groupControl.NavButtonClicked, propGroup)
			{
				_propGroup = propGroup;
				_groupControl = groupControl;
				_groupControl._fieldGroupNodes.Add(this);
			}
			public override Guid Id
			{
				// The node's identity is the id of the wrapped property group. FieldNode takes its
				// id from its property definition in the same way.
				get { return _propGroup.Id; }
			}
				
			
			public override void Clear()
			{
				_groupControl._fieldGroupNodes.Remove(this);
				base.Clear();
			}
		}
        #endregion

        #region Nested class: FieldNode

		sealed class FieldNode : GroupControlNode
		{
			private readonly PropertyDefinition _propDef;
			private readonly GroupControl _groupControl;

			public FieldNode(PropertyDefinition propDef, [NotNull] GroupControl groupControl)
						: base(propDef.Name, propDef.PropSourceType.ToImage16(), NodeArea.Fields, groupControl.NavButtonClicked, propDef)
			{
				_propDef = propDef;
				_groupControl = groupControl;
				_groupControl._fieldNodes.Add(this);
			}

			public override Guid Id
			{
				get { return _propDef.Id; }
			}

			public override void Clear()
			{
				_groupControl._fieldNodes.Remove(this);
				base.Clear();
			}
		}
        #endregion

		#region SubNodeType enum

		private enum SubNodeType
		{
			NotAssignedContent,
		}
		#endregion

		#region Nested interface: IItemWithNode

		/// <summary>
		/// Lets an item expose the tree node that displays it.
		/// </summary>
		private interface IItemWithNode
		{
			GroupControlNode Node { get; }
		}
		#endregion

	}
}
