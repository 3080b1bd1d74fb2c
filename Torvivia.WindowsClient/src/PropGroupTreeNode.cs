/*
 * Represents one property group in PropDefTreeView, captioned from Cache and holding definition
 * leaves. PropDefTreeView passes SelectedPropDefs as a method group to collect the checked leaves.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
	public sealed class PropGroupTreeNode : TreeNode
	{
		public PropGroupTreeNode(Guid groupId, Guid propGroupId, IEnumerable<PropDefTreeNode> subNodes)
			: base(Cache.PropertyGroups.GetCaption(groupId, propGroupId), subNodes.ToArray<TreeNode>(NullOrEmptyConversion.ToEmpty))
		{
			ImageKey = SelectedImageKey = Images16.PropGroup.Key;
		}


		/// <summary>
		/// Returns checked definitions in child-node order.
		/// </summary>
		public static IEnumerable<PropertyDefinition> SelectedPropDefs(PropGroupTreeNode gn)
		{
			return gn.Nodes.OfType<PropDefTreeNode>().Where(n => n.Checked).Select(n => n.PropDef);
		}
	}
}
