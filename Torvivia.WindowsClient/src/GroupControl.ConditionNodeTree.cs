/*
 * Turns search conditions into labelled, iconed tree nodes under a GroupControl's tree view, and
 * loads child condition nodes when a node is built or expanded. GetConditionString gives each
 * condition type a display text and GetConditionImage picks its icon, while GroupConditionNodes
 * uses those texts to bucket long condition lists under prefix nodes. The internal BuildTree is
 * the entry point: it marks a ConditionNode as busy under a lock on that node. It then runs the
 * private BuildTree on a task or on the calling thread with a wait cursor, in both cases holding
 * groupControl._clickFinderSync so builds run one at a time. The private overload decides which
 * conditions to show, creates nodes through BuildNodes and adds them to the tree on the UI thread,
 * and its finally block clears the loading status and the busy flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using Torvivia.ClientExceptions;
using GarleVia;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The group control.
    /// </summary>
    public sealed partial class GroupControl : UserControl
    {
        #region ConditionNode

        /// <summary>
        /// Represents a condition node (a node for each condition shown in the condition quick view).
        /// </summary>
        private sealed partial class ConditionNode : GroupControlNode
        {
            #region Methods

            /// <summary>
            /// Gets the condition text.
            /// </summary>
            /// <param name="cond">The condition.</param>
            /// <param name="groupId">The group id.</param>
            /// <returns>The condition string.</returns>
            private static string GetConditionString(Condition cond, Guid groupId)
            {
                // A null condition yields an empty string rather than throwing, so the result can
                // be used directly as a label or grouping key.
                if (cond == null)
                {
                    return string.Empty;
                }

                // An explicit Text on the condition wins over anything derived below; the switch
                // only runs when Text is null or empty.
                if (!StringExtensions.IsNullOrEmpty(cond.Text))
                {
                    return cond.Text;
                }

                switch (cond.ConditionType)
                {
                    case ConditionType.FieldExistsCondition:

                        var fec = cond as FieldExistsCondition;
                        if (fec != null)
                        {
                            // Only the first field id is used for the caption, so FieldIds must
                            // hold at least one entry here.
                            return Cache.PropertyDefinitions.GetCaption(fec.FieldIds[0].FieldId);
                        }

                        break;
                    case ConditionType.StringEqualsCondition:

                        var sec = cond as StringEqualsCondition;
                        if (sec != null)
                        {
                            return sec.Value ?? string.Empty;
                        }

                        break;
                    case ConditionType.FixedRangeLongCondition:

                        var lc = cond as FixedRangeLongCondition;
                        if (lc != null)
                        {
                            Guid propDef = lc.FieldIds[0].FieldId;
                            var pd = Cache.PropertyDefinitions.Get(propDef) as LongPropDef;

                            // The sign of IncludingLowerBound picks the resource text: a bound of
                            // 0 or more uses the "starts" text, a negative one the "ends" text.
                            // The bound is formatted by the field's LongPropDef when the cache has
                            // one, otherwise by the default formatter with 4 as its second
                            // argument.
                            return string.Format(ResourceStrings.Get(lc.IncludingLowerBound >= 0
                                ? "GroupControl.ClickFinder.LongConditionStarts"
                                : "GroupControl.ClickFinder.LongConditionEnds"),
                                pd == null
                                ? LongPropDef.DefaultFormatedValue(lc.IncludingLowerBound, 4)
                                : pd.FormatedValue(lc.IncludingLowerBound));
                        }

                        break;
                    case ConditionType.FixedRangeDateTimeCondition:

                        var dc = cond as FixedRangeDateTimeCondition;
                        if (dc != null)
                        {
                            // The label granularity follows the range: start and end sharing month
                            // and day show the day with its weekday name, sharing only the month
                            // shows the two-digit month with its full name, and anything else
                            // shows the year.
                            if (dc.Date.Month == dc.EndDate.Month)
                            {
                                if (dc.Date.Day == dc.EndDate.Day)
                                {
                                    return dc.Date.ToString("dd (dddd)");
                                }

                                return dc.Date.ToString("MM (MMMM)");
                            }

                            // The year is formatted with the invariant culture so its digits do
                            // not depend on the user's culture settings.
                            return dc.Date.Year.ToString(System.Globalization.CultureInfo.InvariantCulture);
                        }

                        break;
                    case ConditionType.SelectionContainsAnyIdCondition:

                        var sci = cond as SelectionContainsIdCondition;
                        if (sci != null)
                        {
                            // Only the first field and the first selected id are read, so a
                            // condition selecting several ids is labelled by its first one.
                            Guid fieldId = sci.FieldIds[0].FieldId;
                            Guid selectedId = sci.SelectedIds[0];

                            var selPropDef = Cache.PropertyDefinitions.Get(fieldId) as SelectionPropDef;
                            if (selPropDef != null)
                            {
                                if (selPropDef.SelectionNotation == SelectionNotation.Value)
                                {
                                    // The id is first searched in the values
                                    // RetrieveSelectionValues returns for this group and, if not
                                    // found, in the list fetched with the extra true argument; if
                                    // neither holds it, execution falls through to the
                                    // empty-string return.
                                    SelectionValueNode selectionValue =
                                        SelectionPropDef.FindSelectionValue(
                                            RetrieveSelectionValues(fieldId, groupId), selectedId) ??
                                        SelectionPropDef.FindSelectionValue(
                                            RetrieveSelectionValues(fieldId, groupId, true),
                                            selectedId);

                                    if (selectionValue != null)
                                    {
                                        return selectionValue.Value;
                                    }
                                }
                                else
                                {
                                    // For any other notation the label is the path to the selected
                                    // value, built from an empty starting prefix with the same
                                    // two-list fallback; the lookup result is returned as is,
                                    // without falling through to the empty-string return.
                                    string path =
                                        SelectionPropDef.FindSelectionValuePath(
                                            RetrieveSelectionValues(fieldId, groupId), string.Empty,
                                            selectedId) ??
                                        SelectionPropDef.FindSelectionValuePath(
                                            RetrieveSelectionValues(fieldId, groupId, true), string.Empty,
                                            selectedId);

                                    return path;
                                }
                            }
                        }

                        break;
                }

                return string.Empty;
            }

            /// <summary>
            /// Separator nodes get the separator icon without cond being examined. Only
            /// field-exists conditions whose property definition is cached get a coloured cube
            /// chosen by the definition's source type; other condition types, an uncached
            /// definition or an unlisted source type get the plain tree item icon.
            /// </summary>
            private static Images16 GetConditionImage(Condition cond, bool seperator = false)
            {
                if (seperator)
                {
                    return Images16.Seperator;
                }

                Guid? fieldId = null;
                if (cond.ConditionType == ConditionType.FieldExistsCondition)
                {
                    var fec = cond as FieldExistsCondition;
                    if (fec != null)
                    {
                        fieldId = fec.FieldIds[0].FieldId;
                    }
                }

                if (fieldId != null)
                {
                    var pd = Cache.PropertyDefinitions.Get(fieldId.Value);
                    if (pd == null)
                    {
                        return Images16.TreeItem;
                    }

                    switch (pd.PropSourceType)
                    {
                        case PropertyDefinitionSourceType.Template:

                            // yellow
                            return Images16.CubeYellow;
                        case PropertyDefinitionSourceType.Default:

                            // grey
                            return Images16.CubeGrey;
                        case PropertyDefinitionSourceType.UserDefined:

                            // green
                            return Images16.CubeGreen;
                        case PropertyDefinitionSourceType.Extraction:

                            // blue
                            return Images16.CubeBlue;
                    }
                }

                return Images16.TreeItem;
            }

            /// <summary>
            /// Buckets condition nodes under new prefix nodes so that, where possible, no bucket
            /// exceeds maxItemsPerGroup. It returns null when elements is null, when there are no
            /// more than maxItemsPerGroup elements, or when any element is neither a field-exists
            /// nor a string-equals condition. The prefix length grows from 1 up to maxGroupLength -
            /// 1; if no length fits, the last grouping tried is used anyway.
            /// </summary>
            private static TreeNode[] GroupConditionNodes(
                ICollection<ConditionNode> elements, GroupControl groupControl, int maxItemsPerGroup,
        int maxGroupLength = 10)
            {
                if (elements == null)
                {
                    return null;
                }

                // divide children in groups

                bool groupsMatch = false;
                int i = 1;
                List<IGrouping<string, ConditionNode>> conditionTypes = null;

                if (elements.Count > maxItemsPerGroup)
                {
                    while (!groupsMatch && i < maxGroupLength && elements.All(e => e.Condition.ConditionType == ConditionType.FieldExistsCondition || e.Condition.ConditionType == ConditionType.StringEqualsCondition))
                    {
                        int ki = i;

                        // Field-exists nodes are kept out of the buckets. Each pass keys the rest
                        // by the first ki characters of their label, or the whole label if
                        // shorter. With maxItemsPerGroup 2 and labels Apple, Apricot and Avocado,
                        // length 1 gives one bucket "A" of 3, too big, so length 2 gives "Ap" with
                        // 2 and "Av" with 1 and the loop stops.
                        conditionTypes = elements.Where(c => c.Condition.ConditionType != ConditionType.FieldExistsCondition && c.Condition.ConditionType != ConditionType.FixedRangeDateTimeCondition)
                            .GroupBy(e =>
                            {
                                // Guid.Empty as group id only matters for selection conditions,
                                // and the loop condition keeps those from reaching this point.
                                string text = GetConditionString(e.Condition, Guid.Empty);
                                return text.Substring(0, ki > text.Length ? text.Length : ki);
                            })
                            .ToList();

                        groupsMatch = conditionTypes.All(c => c.Count() <= maxItemsPerGroup);
                        i++;
                    }
                }

                // conditionTypes stays null whenever the grouping loop never ran.
                if (conditionTypes == null)
                {
                    return null;
                }

                var result = new List<TreeNode>();

                foreach (IGrouping<string, ConditionNode> node in conditionTypes)
                {
                    // Each bucket becomes a new node whose condition matches field values starting
                    // with the bucket key, on the field id of the bucket's first member; the key
                    // is also its display text.
                    var exNode = new ConditionNode(
                                groupControl,
                                new FieldStartsWithAnyStringCondition
                                {
                                    Text = node.Key,
                                    Terms = BaseExtensions.WrapInArray(node.Key),
                                    FieldIds = BaseExtensions.WrapInArray(new SearchFieldId(node.First().FieldId, ContentType.Content))
                                },
                                null,
                                false,
                                true);

                    result.Add(exNode);

                    foreach (var childNode in node)
                    {
                        // Members are re-created as fresh ConditionNodes under the bucket node,
                        // carrying over their condition, child conditions and _virtualNode flag,
                        // rather than moving the original node objects.
                        exNode.Add(new ConditionNode(
                                        groupControl,
                                        childNode.Condition,
                                        childNode._childConditions.Values.ToArray(),
                                        childNode._virtualNode));
                    }
                }

                // Nodes excluded from bucketing are appended after the bucket nodes as the
                // original node objects.
                result.AddRange(elements.Where(c => c.Condition.ConditionType == ConditionType.FieldExistsCondition || c.Condition.ConditionType == ConditionType.FixedRangeDateTimeCondition));

                return result.ToArray();
            }

            /// <summary>
            /// Fills parentNode with condition nodes. For a ConditionNode parent, BuildInProgress
            /// is checked and set together under a lock on that node, so a second call for the same
            /// node during a build returns at once; the private overload clears the flag when done.
            /// With threading the work goes to Tools.StartTask and this method returns before the
            /// nodes exist; without it the caller waits under a wait cursor.
            /// </summary>
            internal static void BuildTree(
    GroupControl groupControl,
    GroupControlNode parentNode,
    Condition[] conds = null,
    ConditionNode[] nodes = null,
    Condition[] childConds = null,
    bool threading = true)
            {
                var conditionNode = parentNode as ConditionNode;

                if (conditionNode != null)
                {
                    lock (conditionNode)
                    {
                        if (conditionNode.BuildInProgress)
                        {
                            return;
                        }
                        else
                        {
                            conditionNode.BuildInProgress = true;
                        }
                    }
                }

                try
                {
                    if (threading)
                    {
                        Action buildTreeAction = () =>
                        {
                            try
                            {
                                lock (groupControl._clickFinderSync)
                                {
                                    // Arguments go positionally to the private overload, so conds
                                    // arrives as its aConds parameter; the _clickFinderSync lock
                                    // serialises builds across all nodes of this control.
                                    BuildTree(groupControl, parentNode, nodes, childConds, conds, conditionNode);
                                }
                            }
                            catch (Exception ex)
                            {
                                var ace1 = new TorviviaClientException("Error in BuildTree", ex);
                            }
                        };

                        Tools.StartTask(buildTreeAction);
                    }
                    else
                    {
                        using (new WaitCursor(groupControl))
                        {
                            lock (groupControl._clickFinderSync)
                            {
                                BuildTree(groupControl, parentNode, nodes, childConds, conds, conditionNode);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    var ace = new TorviviaClientException("Error in BuildTree", ex);
                }
            }

            private static void BuildTree(GroupControl groupControl, GroupControlNode parentNode, ConditionNode[] nodes, Condition[] childConds, Condition[] aConds, ConditionNode conditionNode)
            {
                if (parentNode == null)
                {
                    return;
                }

                try
                {
                    // The loading status stays on the parent for the whole build; the outer
                    // finally resets it to None on every exit after this point, including the
                    // early returns.
                    parentNode.SetStatus(NodeStatus.LoadingClickFinder, groupControl);

                    // When the control holds no conditions yet, the supplied conditions seed them
                    // through AddConditionsToGeneralConditions; with none supplied there is
                    // nothing to build.
                    if (groupControl._conditions.Count <= 0)
                    {
                        if (aConds == null)
                        {
                            return;
                        }

                        AddConditionsToGeneralConditions(groupControl, aConds);
                    }

                    if (conditionNode != null)
                    {
                        // An expanded node given no new conditions already has its children, so
                        // building again would add them twice.
                        if (aConds == null && conditionNode.Expanded)
                        {
                            return;
                        }

                        // Field-exists nodes are marked expanded but never get child nodes.
                        if (conditionNode.Condition is FieldExistsCondition)
                        {
                            conditionNode.Expanded = true;
                            return;
                        }

                        if (aConds == null)
                        {
                            if (conditionNode._childConditions.Count <= 0)
                            {
                                return;
                            }

                            // Under a virtual ancestor all stored child conditions are shown as
                            // they are; otherwise GetChildConditionsWithResult is called with the
                            // ids from GetConditions and the candidate keys, and only children
                            // whose keys appear in its answer are kept.
                            if (conditionNode.GetParentNodes().Any(c => c._virtualNode))
                            {
                                aConds = conditionNode._childConditions.Values.ToArray();
                            }
                            else
                            {
                                var checkResults = GetChildConditionsWithResult(conditionNode.GetConditions().Select(pc => pc.Id).ToArray(), conditionNode._childConditions.Keys.ToArray());

                                aConds =
                                   conditionNode._childConditions.Where(
                                       c => checkResults.Any(cc => cc == c.Key)).Select(c => c.Value).ToArray();
                            }

                            // Marking the node expanded makes later calls without conditions stop
                            // at the expanded check above.
                            conditionNode.Expanded = true;
                        }
                    }

                    var newNodes = BuildNodes(groupControl, aConds, nodes, childConds);
                    if (newNodes == null)
                    {
                        return;
                    }

                    // InvokeRequired is read once and decides for every node whether Add goes
                    // through treeView.Invoke or runs directly.
                    bool invoke = groupControl.treeView.InvokeRequired;

                    try
                    {
                        // BeginUpdate suspends repainting while nodes are added; the matching
                        // EndUpdate is in the finally so the tree repaints even if adding a node
                        // throws.
                        groupControl.InvokeAction(() => { groupControl.treeView.BeginUpdate(); });

                        foreach (var childNode in newNodes)
                        {
                            // Copying the loop variable gives each invoked delegate its own node.
                            ConditionNode node = childNode;
                            if (invoke)
                            {
                                groupControl.treeView.Invoke(
                                    new Action(() => parentNode.Add(node)));
                            }
                            else
                            {
                                parentNode.Add(node);
                            }
                        }
                    }
                    finally
                    {
                        groupControl.InvokeAction(() => { groupControl.treeView.EndUpdate(); });
                    }
                }
                finally
                {
                    parentNode.SetStatus(NodeStatus.None, groupControl);

                    if (conditionNode != null)
                    {
                        // Clearing the flag under the same lock the entry point uses lets the next
                        // build of this node proceed.
                        lock (conditionNode)
                        {
                            conditionNode.BuildInProgress = false;
                        }
                    }
                }
            }

            #endregion Methods
        }
        #endregion ConditionNode
    }
}
