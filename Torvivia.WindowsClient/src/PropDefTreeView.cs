/*
 * Shows property definitions as a two-level checkbox tree, with property-group nodes at the root
 * and definition leaves beneath them, and keeps group and leaf check states consistent when the
 * user checks a node. SetNodes rebuilds the whole tree and its image list, and SelectedPropDefs
 * reads the checked leaves back through PropGroupTreeNode. Double-clicking a leaf toggles it and
 * can raise SingleNodeCheckedByDoubleClick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed class PropDefTreeView : TreeViewEx
	{
		public PropDefTreeView()
		{
			// The hiding CheckBoxes property below has no setter and always reports true, so the
			// base property can only be set here.
			base.CheckBoxes = true;
		}


		public void SetNodes(Guid groupId, IEnumerable<PropertyDefinition> propDefs)
		{
			using (this.GetUpdateSuspender())
			{
				this.Nodes.Clear();
				// The previous image list is disposed before a new one replaces it.
				ImageList.TryDispose();
				var imageList = new ImageList
				{
					ImageSize = new Size(16, 16),
					ColorDepth = ColorDepth.Depth32Bit,
					TransparentColor = Color.White
				};

				// Group nodes look up their image by key, so this list must include
				// Images16.PropGroup.
				imageList.Add(Images16.Empty);
				imageList.Add(Images16.PropGroup);
				imageList.AddRange(
					Enum.GetValues(typeof(PropertyDefinitionSourceType))
						.Cast<PropertyDefinitionSourceType>()
						.Select(st => st.ToImage16()));

				ImageList = imageList;

				if (propDefs != null)
				{
					// Groups are sorted by caption, ignoring case in the current culture, and the
					// leaves in each group are sorted the same way.
					var dict = propDefs.GroupToDictionary(PropertyDefinition.GetPropGroupId);
					foreach (var group in dict.OrderBy(p => Cache.PropertyGroups.GetCaption(groupId, p.Key), StringComparer.CurrentCultureIgnoreCase))
						Nodes.Add(new PropGroupTreeNode(groupId, group.Key, group.Value.OrderBy(PropertyDefinition.GetCaption, StringComparer.CurrentCultureIgnoreCase).Select(PropDefTreeNode.Create)));
				}
			}
		}


		public PropertyDefinition[] SelectedPropDefs
		{
			get
			{
				return Nodes.OfType<PropGroupTreeNode>().SelectMany(PropGroupTreeNode.SelectedPropDefs).ToArray();
			}
		}


		[PublicAPI, DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		 Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
		public new bool CheckBoxes
		{
			get
			{
				return true;
			}
		}


		[Category("Action")]
		public event EventHandler SingleNodeCheckedByDoubleClick;

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);

			// Programmatic Checked assignments below arrive with an Unknown action and stop here,
			// so propagation never recurses.
			if (e.Action != TreeViewAction.ByKeyboard && e.Action != TreeViewAction.ByMouse)
				return;

			var parentNode = e.Node.Parent;
			// A root group node pushes its state to every child and expands.
			if (parentNode == null)
			{
				var checkState = e.Node.Checked;
				foreach (TreeNode node in e.Node.Nodes)
					node.Checked = checkState;

				e.Node.Expand();
				return;
			}

			// Unchecking any leaf unchecks its group, and checking the last unchecked leaf checks
			// it. For example, with 2 of 3 leaves checked, checking the third checks the group.
			if (!e.Node.Checked)
			{
				parentNode.Checked = false;
				return;
			}

			if (parentNode.Nodes.Cast<TreeNode>().All(node => node.Checked))
				parentNode.Checked = true;
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);

			var node = GetNodeAt(e.Location) as PropDefTreeNode;
			if (node == null)
				return;

			// The event fires only if the toggle leaves this leaf as the sole checked one. If leaf
			// A is checked and B is double-clicked, no event fires.
			node.Checked = !node.Checked;
			if (node.Checked && Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).All(n => !n.Checked || n == node))
				SingleNodeCheckedByDoubleClick.InvokeEvent(this);
		}
	}
}
