/*
 * Builds and refreshes the group's navigation tree and reacts to selection in it. FillTree records
 * what is selected, then, as its flags ask, refills the desktop, magnet, click-finder, stamp and
 * field parts, and shows or hides root nodes by the user's editor or designer rights in the group.
 * After that it picks the nearest node that still exists. SelectNode rebuilds the breadcrumb strip
 * from the chosen node up to its root, shows the node's toolbox item and context menu, and calls
 * ShowSelectedNodeContent. That method switches the content area by node kind and starts
 * background loads for condition and magnet nodes. Click-finder building runs on tasks serialized
 * by _clickFinderSync, and magnet nodes are rebuilt under _nodesSync.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.TSCollections.Generic;
using ZALVITRO.Utilities;
using PropertyGroup = Torvivia.WindowsClient.TorviviaServiceReference.PropertyGroup;

namespace Torvivia.WindowsClient
{
    /// <summary> Элемент управления группой. </summary>
    public sealed partial class GroupControl : UserControl
    {
        #region methods

        #region private

        /// <summary> Обновляет текущие данные. </summary>
        /// <param name="updateDesktop">
        /// Указывает, следует ли обновлять рабочий стол группы.
        /// </param>
        /// <param name="updateMagnets">
        /// Указывает, следует ли обновлять дерево магнитных папок.
        /// </param>
        /// <param name="updateStamps">
        /// Указывает, следует ли обновлять дерево штампов.
        /// </param>
        /// <param name="updateClickFinder">
        /// Указывает, следует ли обновлять дерево данных по условию.
        /// </param>
        /// <param name="selectedStamp">Выбранный штамп.</param>
        /// <param name="showInToolbox">
        /// Указывает, следует ли отображать панель
        /// для текущего выбранного узла в панеле инструментов.
        /// </param>
        private void FillTree(bool updateDesktop = false, bool updateMagnets = false, bool updateStamps = false,
            bool updateClickFinder = false, TorviviaStamp selectedStamp = null, bool showInToolbox = true)
        {
            // The suspender wraps the whole rebuild so the tree is not redrawn for each node
            // removed or added. Because of the using block, it is released even when an exception
            // is caught below.
            using (treeView.GetUpdateSuspender())
            {
                // Exceptions from service calls or node building do not reach the caller. Their
                // full text is shown in a message box, and the tree keeps whatever state the
                // rebuild reached.
                try
                {
                    // The selection is reduced to an area, a magnet id, a stamp id or a field id
                    // before any subtree is cleared. Clearing detaches the old node objects, so
                    // the new selection is later found again by these values.
                    var selectedNode = treeView.SelectedNode;
                    var nodeArea = NodeArea.Content;
                    Guid? selectedMagnetId = null;
                    var selectedStampId = Guid.Empty;
                    var selectedFieldId = Guid.Empty;

                    // A remembered _selectedMagnetId takes precedence over the tree's own
                    // selection, so the magnet whose content is shown stays selected after the
                    // rebuild.
                    if (_selectedMagnetId != null)
                        selectedMagnetId = _selectedMagnetId.Value;
                    else if (selectedNode is MainNode)
                        nodeArea = ((MainNode) selectedNode).NodeArea;
                    else if (selectedNode is MagnetNode)
                        selectedMagnetId = ((MagnetNode) selectedNode).Id;
                    else if (selectedNode is StampNode)
                        selectedStampId = ((StampNode) selectedNode).Id;
                    else if (selectedNode is FieldNode)
                        selectedFieldId = ((FieldNode) selectedNode).Id;

                    // SetDesktopNode runs only when updateDesktop is true, because of
                    // short-circuit evaluation. If it removes the desktop root while the desktop
                    // area was selected, the selection falls back to Content.
                    if (updateDesktop && !SetDesktopNode() && nodeArea == NodeArea.Desktop)
                        nodeArea = NodeArea.Content;

                    // Magnets are rebuilt synchronously, so _magnetNodes is current when it is
                    // looked up further down.
                    if (updateMagnets)
                        FillMagnetNodes();

                    // This returns at once and builds the click-finder subtree on a background
                    // task, so that part may still be changing after FillTree has finished.
                    if (updateClickFinder)
                        FillClickFinderNodes();

                    // Clipboard visibility is rechecked on every call, whatever the flags.
                    SetClipboardNode();

                    if (updateStamps)
                    {
                        // Stamp and field subtrees are refilled only while the management root is
                        // shown, which needs designer rights.
                        if (SetStampsManagementNode())
                        {
                            FillStampNodes();
                            FillFieldNodes();
                        }
                        else
                        {
                            // Without designer rights, the stamp and field nodes go away with
                            // their root. The remembered ids and areas are dropped so that no
                            // missing node is looked up.
                            selectedStampId = Guid.Empty;
                            selectedFieldId = Guid.Empty;

                            if (nodeArea == NodeArea.StampsManagement || nodeArea == NodeArea.Stamps ||
                                nodeArea == NodeArea.Fields)
                            {
                                nodeArea = NodeArea.Content;
                            }
                        }
                    }

                    TreeNode newSelectedNode;
                    // An explicitly passed stamp wins over every remembered selection. If its id
                    // is not in _stampNodes, the choice falls through to the branches below.
                    var selectedStampNode = selectedStamp == null
                        ? null
                        : _stampNodes.GetValueOrDefault(selectedStamp.Id);

                    if (selectedStampNode != null)
                    {
                        newSelectedNode = selectedStampNode;
                    }
                    else if (selectedMagnetId != null)
                    {
                        MagnetNode selectedMagnetNode;

                        // An empty magnet id stands for the "not assigned" content node. That node
                        // is used only while SetNotAssignedContentNode counted content for it;
                        // with a count of 0 the empty id goes on to the _magnetNodes lookup
                        // instead.
                        if (selectedMagnetId.Value.IsEmpty() && _notAssignedContentCount > 0)
                            newSelectedNode = _notAssignedContentNode;
                        else if (_magnetNodes.TryGetValue(selectedMagnetId.Value, out selectedMagnetNode))
                            newSelectedNode = selectedMagnetNode;
                        else
                        {
                            // The remembered magnet no longer has a node, so the content root is
                            // selected and the stale id is cleared, and later rebuilds do not look
                            // for it again.
                            newSelectedNode = _contentNode;
                            _selectedMagnetId = null;
                        }
                    }
                    else if (selectedStampId.IsNotEmpty())
                    {
                        var selectedStampNode1 = _stampNodes.GetValueOrDefault(selectedStampId);

                        // If the stamp was removed on the server, its parent root node is selected
                        // instead.
                        newSelectedNode = selectedStampNode1 == null ? _stampsNode : selectedStampNode1;
                    }
                    else if (selectedFieldId.IsNotEmpty())
                    {
                        var selectedFieldNode = _fieldNodes.GetValueOrDefault(selectedFieldId);

                        // If the field was removed, the fields root is selected instead.
                        newSelectedNode = selectedFieldNode == null ? _fieldsNode : selectedFieldNode;
                    }
                    else
                        newSelectedNode = _mainNodes[nodeArea];

                    // With showInToolbox false, the computed node is not selected at all, and the
                    // tree keeps the selection the rebuild left it with.
                    if (showInToolbox)
                        SelectNode(newSelectedNode);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.ToString());
                }
            }
        }

        /// <summary> Устанавливает корневой узел содержимого стола группы. </summary>
        private bool SetDesktopNode()
        {
            // Non-editors lose the desktop root. Returning false tells FillTree that the desktop
            // area can no longer stay selected.
            if (!Groups.Instance.IsEditor(_groupId))
            {
                if (treeView.Nodes.Contains(_desktopNode))
                    treeView.Nodes.Remove(_desktopNode);

                return false;
            }

            // The desktop root is always put back at index 0, so it comes first among the root
            // nodes.
            if (!treeView.Nodes.Contains(_desktopNode))
                treeView.Nodes.Insert(0, _desktopNode);

            // The number shown is the length of the group desktop's content array. It is 0 when
            // there is no desktop for the group or its content is null; for example, a desktop
            // holding 3 items passes 3 to SetText.
            IGroupDesktop groupDesktop = PersonalDesktop.AllContents.GetGroup(_groupId);
            var content = groupDesktop == null ? null : groupDesktop.Content;
            _desktopNode.SetText("GroupControl.Desktop",
                content == null ? 0 : content.LongLength, null);
            return true;
        }

        /// <summary> Формирует дерево данных по условию. </summary>
        private void FillClickFinderNodes()
        {
            // The service call and the rebuild run on a background task, and each tree change is
            // marshalled back with InvokeAction.
            Tools.StartTask(() =>
            {
                var conditionsResult = ServiceClient.TorviviaServiceClient.GetClickFinderConditions(
                    new GetClickFinderConditionsArg(_groupId));

                // On any unsuccessful result, the existing click-finder subtree is left untouched.
                if (conditionsResult.Result != GetClickFinderConditionsResult.Successfully)
                    return;

                // The tree is cleared and built again under _clickFinderSync, as AddClickFinderCondition
                // builds it: a condition added between the two no longer stands in the tree twice.
                lock (_clickFinderSync)
                {
                    // The node is cleared on the control's thread, because tree nodes may only be
                    // changed there.
                    treeView.InvokeAction(() => _clickFinderNode.Clear());

                    // The root is removed only when there are no conditions, the user is not a
                    // designer, and the root is currently shown. Designers keep the root even when
                    // it is empty.
                    if (conditionsResult.Conditions.IsNullOrEmpty() && !Groups.Instance.IsDesigner(_groupId) &&
                        treeView.Nodes.Contains(_clickFinderNode))
                    {
                        this.InvokeAction(() => treeView.Nodes.Remove(_clickFinderNode));
                        return;
                    }

                    // BuildTree adds the returned conditions under the root. It is still inside
                    // the lock, so no other build interleaves with it.
                    ConditionNode.BuildTree(this, _clickFinderNode, conditionsResult.Conditions, null, null, false);
                }
            });
        }

        /// <summary> Формирует дерево магнитных папок. </summary>
        private void FillMagnetNodes()
        {
            // The request passes an empty parent id. Any returned magnet whose parent is among the
            // results is still placed by the pass loop below.
            var magnetsResult = ServiceClient.GetMagnets(
                new GetMagnetsArg {GroupId = _groupId, ParentMagnetId = Guid.Empty});

            if (magnetsResult.Result != GetMagnetsResult.Successfully)
                return;

            // A null array becomes empty. After sorting, siblings are added in case-insensitive
            // name order for the current culture.
            magnetsResult.Magnets = magnetsResult.Magnets.NullToEmpty()
                .OrderBy(m => m.ParentMagnetId).ThenBy(m => m.Name, StringComparer.CurrentCultureIgnoreCase)
                .ToArray();

            // The magnet maps, image keys and content subtree are changed together under
            // _nodesSync.
            lock (_nodesSync)
            {
                // Определяем, есть ли папки, которые из простых стали условными.

                var loadedMagnets = _magnetNodes.ToDictionary(m => m.Id, m => m.Magnet.HasCondition);

                // For a magnet already in the tree whose HasCondition flag changed, a new image is
                // registered. Its random key cannot collide with a key already in the ImageList,
                // and it replaces the id's entry in _imageKeyById.
                foreach (var magnet in magnetsResult.Magnets)
                {
                    bool hasCondition;

                    if (loadedMagnets.TryGetValue(magnet.Id, out hasCondition) && hasCondition != magnet.HasCondition)
                    {
                        var image16 = magnet.Image16();
                        var imageKey = Guid.NewGuid().ToString();
                        _imageKeyById[magnet.Id] = imageKey;
                        treeView.ImageList.Images.Add(imageKey, image16.Image);
                    }
                }

                // The content root is emptied, and the "not assigned" node is then put back at
                // index 0, ahead of the magnets.
                _contentNode.Clear();
                SetNotAssignedContentNode();

                // Placement runs in passes. Each pass adds magnets whose parent is the content
                // root or is found in _magnetNodes, and defers the rest. For example, if child C
                // precedes parent P, pass 1 adds P and defers C, and pass 2 can place C under P.
                while (magnetsResult.Magnets.Length > 0)
                {
                    var nonAddedMagnets = new List<TorviviaMagnet>(magnetsResult.Magnets.Length);
                    var addedMagnetNodes = new List<MagnetNode>(magnetsResult.Magnets.Length);

                    foreach (var magnet in magnetsResult.Magnets)
                    {
                        GroupControlNode parentMagnetNode;
                        MagnetNode parentNode;

                        if (magnet.ParentMagnetId.IsEmpty())
                            parentMagnetNode = _contentNode;
                        else if (_magnetNodes.TryGetValue(magnet.ParentMagnetId, out parentNode))
                            parentMagnetNode = parentNode;
                        else
                        {
                            nonAddedMagnets.Add(magnet);
                            continue;
                        }

                        var magnet2 = magnet;
                        var magnetNode = new MagnetNode(magnet, GetImageKey(magnet.Id, magnet2.Image16()), this);

                        // Only a placeholder goes under magnets flagged with children. Their real
                        // child nodes are loaded later by LoadMagnets, when the node is selected.
                        if (magnet.HasChilds)
                            magnetNode.AddDummyNode();

                        parentMagnetNode.Add(magnetNode);
                        addedMagnetNodes.Add(magnetNode);
                    }

                    // A pass that places nothing ends the loop. Magnets whose parent never appears
                    // among the results get no node.
                    if (addedMagnetNodes.Count == 0)
                        break;

                    magnetsResult.Magnets = nonAddedMagnets.ToArray();
                }
            }
        }

        /// <summary>
        /// Устанавливает видимость узла содержимого "Не назначено".
        /// </summary>
        private void SetNotAssignedContentNode()
        {
            // The count is reset first, so a failed request leaves it at 0 and the node is removed
            // below.
            _notAssignedContentCount = 0;

            var countResult = ServiceClient.TorviviaServiceClient.GetGroupContentCount(
                new GetGroupContentCountArg {GroupId = _groupId, IgnoreMagnetAffinity = MagnetAffinity.Dynamic});

            if (countResult.Result == GetGroupContentCountResult.Successfully)
            {
                // The count is stored and tested in one step. The node is inserted at index 0 only
                // if it is not already present, so repeated calls do not duplicate it.
                if ((_notAssignedContentCount = countResult.TotalCount) > 0)
                {
                    if (!_contentNode.Nodes.Contains(_notAssignedContentNode))
                        _contentNode.Insert(0, _notAssignedContentNode);

                    return;
                }
            }

            // This is reached on failure or a zero count, and then FillTree will not select this
            // node.
            if (_contentNode.Nodes.Contains(_notAssignedContentNode))
                _contentNode.Remove(_notAssignedContentNode);
        }

        /// <summary>
        /// Устанавливает видимость узла корзины с удалленными данными.
        /// </summary>
        private void SetClipboardNode()
        {
            // Editors get the clipboard root appended after the other root nodes, and others have
            // it removed.
            if (Groups.Instance.IsEditor(_groupId))
            {
                if (!treeView.Nodes.Contains(_clipboardNode))
                    treeView.Nodes.Add(_clipboardNode);
            }
            else if (treeView.Nodes.Contains(_clipboardNode))
                treeView.Nodes.Remove(_clipboardNode);
        }

        /// <summary> Устанавливает корневой узел управления штампами. </summary>
        private bool SetStampsManagementNode()
        {
            // Если имеются необходимый доступ, отображаем корневой узел управления штампами.
            if (Groups.Instance.IsDesigner(_groupId))
            {
                // Designers always see the management root. The true result lets FillTree refill
                // stamps and fields.
                if (!treeView.Nodes.Contains(_stampManagementNode))
                    treeView.Nodes.Add(_stampManagementNode);

                return true;
            }

            // Non-designers have the root removed, and false makes FillTree drop any stamp or
            // field selection.
            if (treeView.Nodes.Contains(_stampManagementNode))
                treeView.Nodes.Remove(_stampManagementNode);

            return false;
        }

        /// <summary> Формирует дерево штампов. </summary>
        /// <exception cref="FaultException{RuleValidationFault}"/>
        /// <exception cref="FaultException{RangeValidationFault}"/>
        /// <exception cref="FaultException{TypeValidationFault}"/>
        /// <exception cref="FaultException{ArgumentValidationFault}"/>
        /// <exception cref="FaultException{RuleValidationFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        private void FillStampNodes()
        {
            // The subtree is rebuilt from scratch in the order GetStamps returns.
            _stampsNode.Clear();

            foreach (var stamp in GetStamps())
            {
                var stamp2 = stamp;
                // Each stamp node gets an image key derived from the stamp id and its 16-pixel
                // image.
                _stampsNode.Add(new StampNode(stamp, GetImageKey(stamp.Id, stamp2.Image16()), this));
            }
        }

        /// <summary> Формирует дерево полей. </summary>
        /// <exception cref="FaultException{RuleValidationFault}"/>
        /// <exception cref="FaultException{RangeValidationFault}"/>
        /// <exception cref="FaultException{TypeValidationFault}"/>
        /// <exception cref="FaultException{ArgumentValidationFault}"/>
        /// <exception cref="FaultException{RuleValidationFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        private void FillFieldNodes()
        {
            // Property groups come from the cache, and the definitions are fetched from the
            // service. Only user-defined content definitions of this group, of all types, are
            // requested.
            var propGroups = Cache.PropertyGroups.Get(_groupId);
            var getDefResult = ServiceClient.TorviviaServiceClient.GetPropertyDefinitions(new GetPropertyDefinitionsArg
            {
                Filter = new GetPropertyDefinitionsFilter
                {
                    GroupIds = _groupId.WrapInArray(),
                    ContentTypeFilter = ContentType.Content,
                    SourceFilter = PropDefSourceType.UserDefined,
                    TypeFilter = PropDefType.All
                }
            });

            // On failure, both the old field subtree and the cached definitions stay as they were.
            if (getDefResult.Result != GetPropertyDefinitionsResult.Successfully)
                return;

            _fieldsNode.Clear();

            // There is one group node per cached group, ordered by caption, even when the group
            // has no definitions.
            foreach (var propGroup in propGroups.OrderBy(g => g.Caption, StringComparer.CurrentCultureIgnoreCase))
            {
                var propGroupId = propGroup.Id;
                var fieldGroupNode = new FieldGroupNode(propGroup, this);

                // Each group's definitions are filtered by group id and sorted by name. When the
                // service returned none, every group gets the shared empty array.
                var definitions = getDefResult.Definitions.IsNullOrEmpty()
                    ? Empty<PropertyDefinition>.Array
                    : getDefResult.Definitions.Where(f => f.PropGroupId == propGroupId)
                        .OrderBy(f => f.Name, StringComparer.CurrentCultureIgnoreCase).ToArray();

                // The cache is updated per group with the same list the tree shows.
                Cache.PropertyDefinitions.Set(propGroupId, definitions);

                foreach (var definition in definitions)
                    fieldGroupNode.Add(new FieldNode(definition, this));

                _fieldsNode.Add(fieldGroupNode);
            }
        }

        #endregion

        /// <summary> Обрабатывает событие после расширения узла дерева. </summary>
        private void TreeViewAfterExpand(object sender, TreeViewEventArgs e)
        {
            // Expanding a node selects it, unless _ignoreExpandSelection is set. Selecting then
            // raises AfterSelect and so runs SelectNode.
            if (!_ignoreExpandSelection)
                treeView.SelectedNode = e.Node;
        }

        /// <summary> Раскрывает выбранный элемент дерева при выборе. </summary>
        private void TreeViewAfterSelect(object sender, TreeViewEventArgs e)
        {
            var node = e.Node;

            // A selection made in code (action Unknown) passes a null tab, so the toolbox is not
            // changed. A selection made by the user shows the node's item on the None tab.
            SelectNode(node, e.Action == TreeViewAction.Unknown ? null : ToolboxTab.None.ToNullable());
        }

        /// <summary> Обрабатывает событие нажатия кнопки мыши на дереве. </summary>
        private void TreeViewMouseClick(object sender, MouseEventArgs e)
        {
            // A click on the node that is already selected raises no AfterSelect. Calling
            // SelectNode directly still refreshes the toolbox, breadcrumb and content.
            var node = treeView.GetNodeAt(e.Location);
            if (node == null)
                return;

            SelectNode(node);
        }

        /// <summary> Обрабатывает событие двойного нажатия кнопки мыши на дереве. </summary>
        private void TreeViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Only left double-clicks are handled.
            if (e.Button != MouseButtons.Left)
                return;

            var node = treeView.SelectedNode as GroupControlNode;

            if (node == null)
                return;

            Tools.StartTask(() =>
            {
                // A background task records whether the node was busy, then polls every
                // millisecond until it is idle. It expands the node on the UI thread only if it
                // had been busy, so a node whose load was running when the double-click arrived
                // opens once loading ends.
                var isWorking = node.IsWorking;

                while (node.IsWorking)
                    Thread.Sleep(1);

                if (isWorking)
                    Invoke((Action) node.Expand);
            });
        }

        /// <summary> Выбирает узел в дереве. </summary>
        /// <param name="node">Узел.</param>
        /// <param name="toolboxTab">Вкладка панели инструментов.</param>
        private void SelectNode(TreeNode node, ToolboxTab? toolboxTab = ToolboxTab.None)
        {
            // Nodes that are not GroupControlNode, such as placeholders, are ignored.
            if (node == null || treeView == null || !(node is GroupControlNode))
                return;

            // The strip's layout is suspended while all its items are replaced.
            using (navigationToolStrip.GetLayoutSuspender())
            {
                // Формируем текущий путь в дереве.

                navigationToolStrip.Items.Clear();

                // The list starts with the node's own button; 8 is only the initial capacity.
                var items = new List<ToolStripItem>(8) {((GroupControlNode) node).SplitButton};

                var parentNode = (GroupControlNode) node;

                // Each ancestor is expanded and its button collected. For R > M1 > M2 with M2
                // selected, the list is [M2, M1, R], which is reversed to R, M1, M2. Expanding a
                // collapsed ancestor raises AfterExpand, which can select that ancestor first.
                while ((parentNode = parentNode.Parent as GroupControlNode) != null)
                {
                    parentNode.Expand();
                    items.Add(parentNode.SplitButton);
                }

                items.Reverse();
                navigationToolStrip.Items.AddRange(items.ToArray());

                // When the selection changes, this raises AfterSelect, which re-enters SelectNode
                // with a null tab.
                treeView.SelectedNode = node;

                // Отображаем элемент в панели инструментов.

                if (toolboxTab != null)
                    Program.MainForm.Toolbox.Show(((GroupControlNode) node).ToolboxItem,
                        null, true, toolboxTab.Value, false);

                // This must follow the assignment above, because ShowSelectedNodeContent reads
                // treeView.SelectedNode.
                ShowSelectedNodeContent();

                // Очищаем выпадающее меню дерева.
                ClearTreeViewContextMenuItems();
                // The context menu is rebuilt from the node's toolbox item, and stays empty when
                // the node has none.
                if (((GroupControlNode) node).ToolboxItem != null)
                    WinformsTools.CreateContextMenu(((GroupControlNode) node).ToolboxItem,
                        treeViewContextMenu, SetTreeViewContextMenuItemChangedEvent);

                // Focus goes back to the tree so keyboard navigation continues.
                treeView.Focus();
            }
        }

        /// <summary> Отображает материалы выбранного узла рабочего пространства. </summary>
        /// <exception cref="FaultException{RangeValidationFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        /// <exception cref="FaultException{ServerBusyFault}"/>
        private void ShowSelectedNodeContent()
        {
            // Each branch reloads content only when it differs from the current area, magnet or
            // condition, so reselecting the same node does not reload it.
            if (treeView == null)
                return;

            var node = treeView.SelectedNode;

            if (node == null)
                return;

            if (node == _contentNode)
            {
                // The content root reloads only if a magnet filter or another area is active.
                if (_selectedMagnetId != null || _nodeArea != NodeArea.Content)
                    ShowContent(NodeArea.Content, null, null);
            }
            else if (node == _clickFinderNode)
            {
                // The click-finder root always reloads its content.
                ShowContent(NodeArea.ClickFinder, null, null);
            }
            else if (node == _notAssignedContentNode)
            {
                // The empty magnet id selects content not assigned to any magnet. This reloads
                // unless Content is already shown with that empty id.
                if (_nodeArea != NodeArea.Content || !_selectedMagnetId.HasValue ||
                    !Guid.Empty.Equals(_selectedMagnetId.Value))
                {
                    ShowContent(NodeArea.Content, Guid.Empty, null);
                }
            }
            else if (node is MainNode)
            {
                // Other main nodes switch by their area.
                if (_nodeArea != ((MainNode) node).NodeArea)
                    ShowContent(((MainNode) node).NodeArea, null, null);
            }
            else if (node is ConditionNode)
            {
                var conditionNode = (ConditionNode) node;

                // Nothing happens if this condition is already the selected one.
                if (_selectedCondition == null || _selectedCondition.Id != conditionNode.Id)
                {
                    // The branch ids are stored first, because the search view reads
                    // _currentClickFinderBranchId when it is built.
                    _currentClickFinderBranchId = new BranchId(_groupId, Guid.Empty, conditionNode.GetFieldIds());
                    _currentClickFinderBranchIds = conditionNode.GetIds();

                    Action loadClickFinderContentAction = () =>
                    {
                        // The combined condition is built once and used by both the search view
                        // and ShowContent.
                        var selectedCondition = conditionNode.GetEditableCombinedCondition();

                        // The search view is a control; it is created through BeginInvoke, after
                        // this selection has been handled.
                        Program.MainForm.BeginInvoke(new Action(() =>
                        {
                            // The search view gets branch columns for the stored branch id and the
                            // node's display name.
                            var source = new SearchView(selectedCondition, _groupId,
                                BranchColumns.Get(true, _currentClickFinderBranchId, null), true,
                                conditionNode.DisplayName);
                            Program.MainForm.Toolbox.Show(source, null, true, ToolboxTab.None, false);
                        }));

                        // ShowContent receives the condition that the search view was built from.
                        ShowContent(NodeArea.ClickFinder, null, selectedCondition);
                    };

                    // Run here on the UI thread, not on a task: a task of an earlier selection (a
                    // parent that SelectNode selected by expanding it) could set _selectedCondition
                    // after this one and list that parent's contents for this node.
                    loadClickFinderContentAction();

                    // Child conditions are rebuilt on a task. Neighbours are cleared under
                    // _clickFinderSync, so this does not interleave with FillClickFinderNodes.
                    Action buildClickFinderTreeAction = () =>
                    {
                        lock (_clickFinderSync)
                            conditionNode.ClearNeighbouring();

                        ConditionNode.BuildTree(this, conditionNode, null);
                    };

                    Tools.StartTask(buildClickFinderTreeAction);
                }
            }
            else if (node is MagnetNode)
            {
                var magnetNode = (MagnetNode) node;

                // The magnet's content is shown unless it is already the selected magnet.
                if (!_selectedMagnetId.HasValue || !_selectedMagnetId.Value.Equals(magnetNode.Id))
                    ShowContent(NodeArea.Content, magnetNode.Id, null);

                // Children are loaded at most once per magnet id while it stays in _loadedMagnets,
                // and not while a build is running.
                if (magnetNode.BuildInProgress || _loadedMagnets.Contains(magnetNode.Id))
                    return;

                // The id is recorded before the task starts, so a quick second selection does not
                // start a second load.
                _loadedMagnets.Add(magnetNode.Id);

                Action loadMagnetAction = () => LoadMagnets(magnetNode);

                Tools.StartTask(loadMagnetAction);
            }
            else if (node is StampNode)
            {
                // Every stamp node shares the stamps area, so moving between stamps does not
                // reload it.
                if (_nodeArea != NodeArea.Stamps)
                    ShowContent(NodeArea.Stamps, null, null);
            }
            else if (node is FieldNode)
            {
                // The same rule applies to field nodes and the fields area.
                if (_nodeArea != NodeArea.Fields)
                    ShowContent(NodeArea.Fields, null, null);
            }
        }

        /// <summary> Раскрывает выбранный узел дерева. </summary>
        private void NavButtonClicked(object sender, EventArgs e)
        {
            // Breadcrumb buttons carry their node. The null tab selects the node without changing
            // the toolbox.
            SelectNode(((IItemWithNode) sender).Node, null);
        }

        #endregion
    }
}
