/*
 * Tree node that holds a property definition, shows its name, and uses the image of its
 * PropSourceType; instances come from Create.
 */
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public sealed class PropDefTreeNode : TreeNode
    {
        [NotNull]
        public readonly PropertyDefinition PropDef;

        private PropDefTreeNode([NotNull] PropertyDefinition propDef) : base(propDef.Name)
        {
            PropDef = propDef;
            // Using the same key for both states keeps the icon unchanged when the node is
            // selected.
            ImageKey = SelectedImageKey = propDef.PropSourceType.ToImage16().Key;
        }

        [NotNull]
        public static PropDefTreeNode Create([NotNull] PropertyDefinition propDef)
        {
            return new PropDefTreeNode(propDef);
        }
    }
}
