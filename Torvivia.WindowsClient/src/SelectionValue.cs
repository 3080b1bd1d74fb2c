/*
 * Builds the input control for a selection property and reads the user's choices back out of it.
 * The Control getter builds either a tree designer or a checkbox tree view, depending on the
 * property definition, and stores it in TreeDesigner or _treeView. Every other member checks which
 * of the two exists and walks that tree recursively. Ids are kept in TreeView node tags and in the
 * Id of designer selection values, so checked ids, leaf flags, names and unchecking all come from
 * walks over the same nodes. SelectionStyle and SelectionAmount are read when a node is checked,
 * not when the control is built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;
using Torvivia.WindowsClient.TorviviaServiceReference;
using JetBrains.ReSharper.Annotations;
using SelectionValueNode = Torvivia.WindowsClient.TorviviaServiceReference.SelectionValueNode;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    public class SelectionValue : InputValue
    {
        /// <summary>
        /// Built by the Control getter and reused on later reads. It stays null while the
        /// definition is not a SelectionPropDef.
        /// </summary>
        private Control _control;
        /// <summary>
        /// Set by the Control getter only on the designer path. When it is non-null, the query
        /// methods use it and ignore _treeView.
        /// </summary>
        public TreeDesignerControl TreeDesigner;
        /// <summary>
        /// Set on the checkbox tree path. Each node's Tag holds its Guid id, which the walks turn
        /// back into a Guid with Guid.Parse(Tag.ToString()).
        /// </summary>
        private TreeView _treeView;
        /// <summary>
        /// Ids that start checked, and may be null. Top-level nodes are checked only if they are
        /// listed here. Nested nodes fall back to the definition's default ids when this has no
        /// values.
        /// </summary>
        private readonly Guid[] _selectedIds;
        /// <summary>
        /// Read when a tree view node is checked: Endpoints rejects a check on any node that has
        /// children.
        /// </summary>
        public SelectionStyle SelectionStyle;
        /// <summary>
        /// Single makes a new check clear every other node. It is also the only amount for which
        /// UncheckAll touches the designer.
        /// </summary>
        public SelectionAmount SelectionAmount;
        private readonly PropertyDefinition _propertyDefinition;
        /// <summary>
        /// Forces the checkbox tree even where the definition would otherwise get a designer.
        /// </summary>
        private readonly bool _showTreeView;

        public SelectionValue(PropertyDefinition propDef, bool showTreeView = false, Guid[] selectedIds = null)
        {
            _propertyDefinition = propDef;
            _showTreeView = showTreeView;
            _selectedIds = selectedIds;
        }

        /// <summary>
        /// Clears every check except the one on the node whose id equals notId. With the tree view
        /// this runs for any SelectionAmount, but with the designer only for Single. If neither
        /// control has been built, nothing happens.
        /// </summary>
        public void UncheckAll(Guid notId)
        {
            if (TreeDesigner != null)
            {
                if (SelectionAmount == SelectionAmount.Single)
                    UncheckTreeDesigner(TreeDesigner, notId);
            }
            else
                if (_treeView != null)
                    foreach (TreeNode node in _treeView.Nodes)
                        UncheckNode(node, notId);
        }

        /// <summary>
        /// Returns the ids of the selected entries, each with a bool telling whether it is a leaf.
        /// </summary>
        public Dictionary<Guid, bool> CheckedItemsChildNodes
        {
            // The designer wins when both exist, and with no control built the result is an empty
            // dictionary. ToDictionary throws if two tree nodes share an id.
            get
            {
                return TreeDesigner != null
                        ? GetCheckedTreeDesignerItems(TreeDesigner)
                        : _treeView == null
                              ? new Dictionary<Guid, bool>(GuidComparer.Instance)
                              : _treeView.Nodes.Cast<TreeNode>().SelectMany(GetCheckedTreeViewItems).ToDictionary(item => item.Key,
                                                                                                                 item => item.Value,
                                                                                                                 GuidComparer.Instance);
            }
        }

        /// <summary>
        /// Adds the control itself when it is a checked selection value, marking it as a leaf when
        /// it has no Childs, then recurses. Children that are not selection values act as
        /// containers, and their own Childs are walked one level down. Dictionary.Add throws if the
        /// same id is seen twice.
        /// </summary>
        private static Dictionary<Guid, bool> GetCheckedTreeDesignerItems(TreeDesignerControl control)
        {
            var res = new Dictionary<Guid, bool>(GuidComparer.Instance);
            if(control == null) return res;
            if (control.GetType() == typeof(TreeDesignerSelectionValue) && ((TreeDesignerSelectionValue) control).IsChecked)
                res.Add(((TreeDesignerSelectionValue)control).Id, !control.Childs.Any());
            if(control.Childs.HasValues())
                foreach (TreeDesignerControl child in control.Childs)
                {
                    if (child.GetType() == typeof (TreeDesignerSelectionValue))
                    {
                        foreach (var kv in GetCheckedTreeDesignerItems(child))
                            res.Add(kv.Key, kv.Value);
                    }
                    else
                        foreach (TreeDesignerControl c in child.Childs)
                            foreach (var kv in GetCheckedTreeDesignerItems(c))
                                res.Add(kv.Key, kv.Value);
                }
            return res;
        }

        /// <summary>
        /// Follows the same walk as GetCheckedTreeDesignerItems and unchecks every selection value
        /// except notId. Containers are looked through one level.
        /// </summary>
        private static void UncheckTreeDesigner(TreeDesignerControl control, Guid notId)
        {
            if(control == null)
                return;
            if (control.GetType() == typeof(TreeDesignerSelectionValue) && ((TreeDesignerSelectionValue)control).Id != notId)
                ((TreeDesignerSelectionValue) control).SetChecked(false);
            if (control.Childs.HasValues())
                foreach (TreeDesignerControl child in control.Childs)
                {
                    if (child.GetType() == typeof(TreeDesignerSelectionValue))
                        UncheckTreeDesigner(child, notId);
                    else
                        foreach (TreeDesignerControl c in child.Childs)
                            UncheckTreeDesigner(c, notId);
                }
        }

        /// <summary>
        /// Preorder walk: a checked node is added with true when it has no child nodes, then each
        /// child's results are merged in. Example: checked A with checked child B gives {A: false,
        /// B: true}.
        /// </summary>
        private static Dictionary<Guid, bool> GetCheckedTreeViewItems(TreeNode node)
        {
            var res = new Dictionary<Guid, bool>(GuidComparer.Instance);
            if (node == null)
                return res;
            if(node.Checked)
                res.Add(Guid.Parse(node.Tag.ToString()), node.Nodes.IsNullOrEmpty());
            if(node.Nodes.HasValues())
                foreach (TreeNode child in node.Nodes)
                    foreach(var kv in GetCheckedTreeViewItems(child))
                        res.Add(kv.Key, kv.Value);
            return res;
        }

        /// <summary>
        /// Returns the values (complete, as the tree views are complete) that are selected (lookupname or lookupvalue).
        /// </summary>
        [NotNull]
        public List<string> GetCheckedNames()
        {
            // Only the tree view is read, so with the designer the list stays empty.
            var res = new List<string>();
            if (_treeView != null)
                foreach (TreeNode node in _treeView.Nodes)
                    res.AddRange(GetCheckedTreeViewNameItems(_propertyDefinition as SelectionPropDef, node, string.Empty));
            return res;
        }

        /// <summary>
        /// With Path notation a checked node is returned with its ancestors' texts joined by '/'
        /// in front, for example "A/B/C". Otherwise only its own text is returned. propDef
        /// must not be null once a checked node is found.
        /// </summary>
        private static IEnumerable<string> GetCheckedTreeViewNameItems(SelectionPropDef propDef, TreeNode node, string path)
        {
            var res = new List<string>();
            if (node == null)
                return new List<string>();
            if(node.Checked)
                res.Add(propDef.SelectionNotation == Torvivia.WindowsClient.TorviviaServiceReference.SelectionNotation.Path ? path + node.Text : node.Text);
            if(node.Nodes.HasValues())
                foreach (TreeNode child in node.Nodes)
                    foreach(var s in GetCheckedTreeViewNameItems(propDef, child, path + node.Text + '/'))
                        res.Add(s);
            return res;
        }

        /// <summary>
        /// Walks every node and clears each one whose Tag id differs from notGuid. Any AfterCheck
        /// this raises sees Checked false, so the tree view handler returns at once.
        /// </summary>
        private static void UncheckNode(TreeNode node, Guid notGuid)
        {
            if(node == null)
                return;
            if (Guid.Parse(node.Tag.ToString()) != notGuid)
                node.Checked = false;
            foreach (TreeNode child in node.Nodes)
                UncheckNode(child, notGuid);
        }

        /// <summary>
        /// True when two designer captions are equal under default string equality. Example:
        /// captions X, Y, X give 3 items but 2 groups, so the result is true. The tree view case,
        /// and no control at all, give false.
        /// </summary>
        public bool CheckDoubleNames()
        {
            if(_treeView != null)
                return false;
            if (TreeDesigner != null)
            {
                var list = GetCaptions(TreeDesigner);
                return list.Count != list.GroupBy(c => c).Count();
            }
            return false;
        }

        /// <summary>
        /// Collects the Text of the control and of all nested selection values in preorder. A root
        /// that is not a selection value gives an empty list, and non-selection children are looked
        /// through one level.
        /// </summary>
        private static List<string> GetCaptions(TreeDesignerControl control)
        {
            var t = new List<string>();
            var tdc = control as TreeDesignerSelectionValue;
            if (tdc == null) return t;
            t.Add(tdc.Text);
            if (control.Childs.HasValues())
                foreach (TreeDesignerControl child in control.Childs)
                {
                    var c = child as TreeDesignerSelectionValue;
                    if(c != null)
                        t.AddRange(GetCaptions(c));
                    else
                        t.AddRange(child.Childs.SelectMany(GetCaptions));
                }
            return t;
        }

        /// <summary>
        /// Built on first read and cached. It returns null, without caching anything, when the
        /// definition is not a SelectionPropDef.
        /// </summary>
        public override Control Control
        {
            get
            {
                if(_control == null)
                {
                    var propDef = _propertyDefinition as SelectionPropDef;
                    if (propDef == null)
                        return null;
                    _control = new Panel {Dock = DockStyle.Fill, BackColor = Color.White, AutoScroll = false};
                    // The designer is used only for a plain selection definition that neither
                    // points to a main definition nor is forced into tree view. All other cases
                    // get the checkbox tree.
                    if (propDef.MainPropDefId.IsEmpty() && !_showTreeView && propDef.SelectionDefType == SelectionDefinitionType.SelectionDefinition)
                    {
                        TreeDesigner = new TreeDesignerControl
                                                {
                                                    Dock = DockStyle.Fill,
                                                    ActiveBackColor = Color.White,
                                                    BackColor = Color.White
                                                };
                        TreeDesigner.MainDesignerControl = TreeDesigner;
                        TreeDesigner.AddMenuButton(new TreeDesignerMenuControl.TreeDesignerButton
                                                       {ButtonType = TreeDesignerMenuControl.TreeDesignerButtonType.AddVertical});
                        TreeDesigner.AddMenuButton(new TreeDesignerMenuControl.TreeDesignerButton
                                                       {ButtonType = TreeDesignerMenuControl.TreeDesignerButtonType.AddHorizontal});
                        TreeDesigner.AddMenuButton(new TreeDesignerMenuControl.TreeDesignerButton
                                                       {ButtonType = TreeDesignerMenuControl.TreeDesignerButtonType.Delete});
                        TreeDesigner.AddMenuButton(new TreeDesignerMenuControl.TreeDesignerButton
                                                       {ButtonType = TreeDesignerMenuControl.TreeDesignerButtonType.MoveUp});
                        TreeDesigner.AddMenuButton(new TreeDesignerMenuControl.TreeDesignerButton
                                                       {ButtonType = TreeDesignerMenuControl.TreeDesignerButtonType.MoveDown});
                        TreeDesigner.AddMenuButton(new TreeDesignerMenuControl.TreeDesignerButton
                                                       {ButtonType = TreeDesignerMenuControl.TreeDesignerButtonType.MoveLeft});
                        TreeDesigner.AddMenuButton(new TreeDesignerMenuControl.TreeDesignerButton
                                                       {ButtonType = TreeDesignerMenuControl.TreeDesignerButtonType.MoveRight});
                        TreeDesigner.SelectionValue = this;
                        // The Fill control is added before the Top label because WinForms docks
                        // the last-added control first. That gives the label its strip at the top
                        // and leaves the rest to the designer.
                        _control.Controls.Add(TreeDesigner);
                        _control.Controls.Add(new LabelBase
                                                  {
                                                      Text = ResourceStrings.Get("InputDialog.SelectionValues"),
                                                      Font = new Font("Tahoma", 8.25f, FontStyle.Bold),
                                                      Dock = DockStyle.Top
                                                  });
                    }
                    else
                    {
                        var tv =
                            _treeView =
                            new TreeView
                                {
                                    Dock = DockStyle.Fill,
                                    AutoSize = true,
                                };
                        // Only a new check is handled. The unchecks made below fire this handler
                        // again with Checked false and return here, so they cannot loop.
                        tv.AfterCheck += (s, e) =>
                                             {
                                                 if(!e.Node.Checked)
                                                     return;
                                                 var check = true;
                                                 // With Endpoints, a node with children cannot stay
                                                 // checked: the check is undone, a message is shown
                                                 // and the Single clearing is skipped.
                                                 if(SelectionStyle == SelectionStyle.Endpoints &&
                                                    e.Node.Nodes.HasValues())
                                                 {
                                                     e.Node.Checked = !e.Node.Checked;
                                                     check = false;
                                                     TorviviaMessageBox.ShowInfo("InputDialog.SelectionEndpointOnly",
                                                                               MessageBoxIcon.Asterisk);
                                                 }
                                                 // Single keeps only the node just checked, because
                                                 // UncheckAll clears every other node in the tree.
                                                 if(SelectionAmount == SelectionAmount.Single && check)
                                                     UncheckAll(Guid.Parse(e.Node.Tag.ToString()));
                                             };
                        tv.CheckBoxes = true;
                        // A main definition id means the values come from that other definition,
                        // fetched from the service. If the call fails or returns no definition,
                        // the tree stays empty. Top-level nodes are added here without the Active
                        // filter, while AddValuesToTree filters children by Active.
                        if (propDef.MainPropDefId.IsNotEmpty())
                        {
                            var response = ServiceClient.TorviviaServiceClient.GetPropertyDefinition(new GetPropertyDefinitionArg(propDef.MainPropDefId));
                            if(response.Result == GetPropertyDefinitionResult.Successfully && response.Definition != null)
                                foreach (SelectionValueNode node in ((SelectionPropDef)response.Definition).SelectionValueNodes)
                                {
                                    tv.Nodes.Add(new TreeNode(){Tag = node.Id, Text = node.Value, Checked = _selectedIds != null && _selectedIds.Contains(node.Id)});
                                    // The node just added is the last one in the collection, so
                                    // its index is Count - 1.
                                    AddValuesToTree(tv.Nodes[tv.Nodes.Count - 1], node.Nodes);
                                }
                        }
                        else
                        {
                            switch (propDef.SelectionDefType)
                            {
                                case SelectionDefinitionType.SelectionDefinition:
                                    // Only active top-level values appear.
                                    foreach (SelectionValueNode node in propDef.SelectionValueNodes.Where(node => node.Active))
                                    {
                                        tv.Nodes.Add(new TreeNode {Tag = node.Id, Text = node.Value, Checked = _selectedIds != null && _selectedIds.Contains(node.Id)});
                                        AddValuesToTree(tv.Nodes[tv.Nodes.Count - 1], node.Nodes);
                                    }
                                    break;
                                case SelectionDefinitionType.GroupMembers:
                                    // Group members become a flat list of ids labelled with names
                                    // from the names cache. If no group is found, the tree stays
                                    // empty.
                                    var group = Groups.Instance.TryGetGroup(_propertyDefinition.GroupId);
                                    if(group != null)
                                        foreach (var id in group.Members.Values.SelectMany(LambdaTools.GetSelf))
                                            tv.Nodes.Add(new TreeNode
                                                             {Tag = id, Text = Cache.Names.GetUsername(id, null, "Name.System"), Checked = _selectedIds != null && _selectedIds.Contains(id)});
                                    break;
                                default:
                                    // Any other definition type throws on the first read of
                                    // Control.
                                    throw new NotSupportedValueException<SelectionDefinitionType>(propDef.SelectionDefType);
                            }
                        }
                        // Expanded so nested values are visible without clicking.
                        _treeView.ExpandAll();
                        _control.Controls.Add(_treeView);
                        _control.Controls.Add(new LabelBase
                                                  {
                                                      Text = ResourceStrings.Get("InputDialog.SelectionValues"),
                                                      Font = new Font("Tahoma", 8.25f, FontStyle.Bold),
                                                      Dock = DockStyle.Top
                                                  });
                    }
                }
                return _control;
            }
        }

        /// <summary>
        /// Adds each active child value under tree and recurses into its own nodes. A null array or
        /// a non-selection definition adds nothing.
        /// </summary>
        private void AddValuesToTree(TreeNode tree, SelectionValueNode[] nodes)
        {
            if(nodes == null)
                return;
            var propDef = _propertyDefinition as SelectionPropDef;
            if (propDef == null)
                return;
            foreach (SelectionValueNode node in nodes.Where(n => n.Active))
            {
                // Explicit ids decide when there are any, and otherwise the definition's default
                // selected ids do. Top-level nodes, by contrast, use only _selectedIds.
                bool check = _selectedIds.HasValues()
                                 ? _selectedIds.Contains(node.Id)
                                 : propDef.DefaultSelectedIds.Contains(node.Id);
                tree.Nodes.Add(new TreeNode { Tag = node.Id, Text = node.Value, Checked = check});
                AddValuesToTree(tree.Nodes[tree.Nodes.Count - 1], node.Nodes);
            }
        }
    }
}
