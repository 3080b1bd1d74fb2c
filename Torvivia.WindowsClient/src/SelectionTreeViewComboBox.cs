using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Input of a selection field: a drop-down tree of the field's values with check boxes; the
    /// box shows the checked values. A field with MaxSelect 1 keeps one value checked, a field
    /// whose inner nodes are not selectable only leaves.
    /// </summary>
    public sealed class SelectionTreeViewComboBox : UserControl, IHighlightable
    {
        private readonly SelectionPropDef _propDef;
        private readonly bool _isReadOnly;
        private bool _checking;

        /// <summary>
        /// Raised after the user or <see cref="CheckValueFromString"/>/<see cref="CheckValuesById"/>
        /// changed the checked values.
        /// </summary>
        public event EventHandler AfterCheck;

        /// <param name="selectionPropDef">The selection field.</param>
        /// <param name="defaultSelectedIds">The values checked at first.</param>
        /// <param name="isReadOnly">When set, the checks cannot be changed.</param>
        /// <param name="initValueWithDefault">When set and no values are given, the field's default
        /// values are checked.</param>
        public SelectionTreeViewComboBox([NotNull] SelectionPropDef selectionPropDef, [CanBeNull] Guid[] defaultSelectedIds, bool isReadOnly, bool initValueWithDefault)
        {
            _propDef = selectionPropDef;
            _isReadOnly = isReadOnly;

            ComboBox = new TreeViewComboBox { Dock = DockStyle.Fill, HideDropDownAfterSelect = false };
            ComboBox.TreeView.CheckBoxes = true;
            ComboBox.TreeView.BeforeCheck += TreeViewBeforeCheck;
            ComboBox.TreeView.AfterCheck += TreeViewAfterCheck;
            Controls.Add(ComboBox);
            Height = ComboBox.Height;

            // A field with values of its own shows them (as SelectionValue does); members and
            // fields based on another field get theirs through GetSelectionValues.
            var groupMembers = selectionPropDef.SelectionDefType == SelectionDefinitionType.GroupMembers;
            var values = selectionPropDef.MainPropDefId.IsEmpty() && !groupMembers
                             ? selectionPropDef.SelectionValueNodes
                             : SelectionPropDef.GetSelectionValues(selectionPropDef);
            AddNodes(ComboBox.TreeView.Nodes, values, groupMembers);

            var ids = defaultSelectedIds;
            if (ids.IsNullOrEmpty() && initValueWithDefault)
                ids = selectionPropDef.DefaultSelectedIds;
            SetChecked(ids ?? Empty<Guid>.Array);
        }

        /// <summary>
        /// The drop-down box holding the tree.
        /// </summary>
        [NotNull]
        public TreeViewComboBox ComboBox { get; private set; }

        public bool ShowHighlightBorder { get; set; }

        public bool ExternalFocusControl { get; set; }

        public void SetShowHighlightBorder(bool value)
        {
            ComboBox.ShowRedBorder = value && ShowHighlightBorder;
            ComboBox.Invalidate();
        }

        /// <summary>
        /// Ids of the checked values, top down.
        /// </summary>
        public IEnumerable<Guid> GetCheckedItems()
        {
            return AllNodes(ComboBox.TreeView.Nodes).Where(n => n.Checked).Select(n => (Guid)n.Tag);
        }

        /// <summary>
        /// Checks the values whose text matches (ignoring case) one of the ';' or ','-separated
        /// terms of text, for example text recognised on a page; false when none matches.
        /// </summary>
        public bool CheckValueFromString(string text)
        {
            if (text.IsNullOrEmpty())
                return false;
            var terms = text.Split(new[] { ';', ',', '\n' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).Where(t => t.Length > 0).ToArray();
            var ids = AllNodes(ComboBox.TreeView.Nodes)
                .Where(n => terms.Any(t => string.Equals(t, n.Text, StringComparison.CurrentCultureIgnoreCase)))
                .Select(n => (Guid)n.Tag).ToArray();
            if (ids.Length == 0)
                return false;
            CheckValuesById(ids);
            return true;
        }

        /// <summary>
        /// Checks exactly the values with the given ids.
        /// </summary>
        public void CheckValuesById(Guid[] ids)
        {
            SetChecked(ids ?? Empty<Guid>.Array);
            OnAfterCheck();
        }

        private void SetChecked(Guid[] ids)
        {
            // A single-value field keeps only the first of several ids.
            if (_propDef.MaxSelect == 1 && ids.Length > 1)
                ids = new[] { ids[0] };
            _checking = true;
            try
            {
                foreach (var node in AllNodes(ComboBox.TreeView.Nodes))
                    node.Checked = ids.Contains((Guid)node.Tag);
            }
            finally
            {
                _checking = false;
            }
            UpdateText();
        }

        private static void AddNodes(TreeNodeCollection target, SelectionValueNode[] values, bool includeInactive)
        {
            if (values == null)
                return;
            foreach (var value in values.Where(v => includeInactive || v.Active))
            {
                var node = new TreeNode(value.Value) { Tag = value.Id };
                target.Add(node);
                AddNodes(node.Nodes, value.Nodes, includeInactive);
            }
        }

        private static IEnumerable<TreeNode> AllNodes(TreeNodeCollection nodes)
        {
            foreach (TreeNode node in nodes)
            {
                yield return node;
                foreach (var child in AllNodes(node.Nodes))
                    yield return child;
            }
        }

        private void TreeViewBeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            if (_checking)
                return;
            // Inner nodes can be checked only when the field allows it; unchecking is always
            // allowed.
            if (_isReadOnly || (!e.Node.Checked && !_propDef.InnerNodeSelectable && e.Node.Nodes.Count > 0))
                e.Cancel = true;
        }

        private void TreeViewAfterCheck(object sender, TreeViewEventArgs e)
        {
            if (_checking)
                return;
            if (e.Node.Checked && _propDef.MaxSelect == 1)
            {
                _checking = true;
                try
                {
                    foreach (var node in AllNodes(ComboBox.TreeView.Nodes).Where(n => n != e.Node && n.Checked))
                        node.Checked = false;
                }
                finally
                {
                    _checking = false;
                }
            }
            UpdateText();
            OnAfterCheck();
        }

        private void UpdateText()
        {
            ComboBox.Text = string.Join(", ", AllNodes(ComboBox.TreeView.Nodes).Where(n => n.Checked).Select(n => n.Text));
        }

        private void OnAfterCheck()
        {
            var handler = AfterCheck;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
