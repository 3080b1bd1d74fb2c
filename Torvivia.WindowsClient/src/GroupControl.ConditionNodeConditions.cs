/*
 * Turns flat search conditions into the group control's condition tree and answers questions about
 * where a node sits in that tree. BuildNodes sorts the incoming conditions and hangs each one
 * under a per-field FieldExistsCondition parent. It reuses parents and children it finds through
 * the rule-equality lookup in GetNodeByCondition, and places date conditions under year and month
 * nodes together with shortcut date nodes. Only newly created parents are regrouped and returned.
 * Other members walk a node's Parent chain to collect conditions, field ids and ids, merge them
 * into one editable condition, drop a condition from the control's shared _conditions and
 * _conditionNodes collections, ask the service which child conditions have results, and clear
 * sibling nodes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Torvivia.ClientExceptions;
using LorvoMex;
using GarleVia;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient
{
    public sealed partial class GroupControl : UserControl
    {
        /// <summary>
        /// Node of condition in treeview.
        /// </summary>
        private sealed partial class ConditionNode : GroupControlNode
        {
            /// <summary>
            /// Creates a collection of nodes from condition. 
            /// </summary>
            private static ConditionNode[] BuildNodes(GroupControl groupControl, Condition[] conds, ConditionNode[] nodes, Condition[] cConds)
            {
                // Only conds must be non-null. nodes may be null because GetNodeByCondition
                // returns null for a null collection, and a null cConds falls back to conds itself
                // as the pool of child conditions.
                if (conds == null) throw new ArgumentNullException();
                // Holds only the top-level parents created in this call. Parents found in nodes
                // get their new children in place and are not part of the result.
                var addNodes = new List<ConditionNode>();
                // Sorting by the numeric ConditionType and then by Text handles conditions of one
                // type together. Children are therefore added to a parent in Text order.
                conds = conds.OrderBy(cond => (long) cond.ConditionType).ThenBy(cond => cond.Text).ToArray();
                var cConditions = cConds ?? conds;
                foreach (var newCond in conds)
                {
                    switch (newCond.ConditionType)
                    {
                        // Each branch builds a fresh FieldExistsCondition (filled, new Id) for the
                        // condition's field, only as the parent's condition or lookup key. Because
                        // GetNodeByCondition compares rules, the new Guid does not stop an
                        // existing parent from matching.
                        case ConditionType.SelectionContainsAnyIdCondition:
                            var fieldExistsCond = newCond as SelectionContainsAnyIdCondition;
                            // The check fails for a wrong type and also for a FieldIds count other
                            // than one. In both cases an ArgumentNullException is thrown, not just
                            // for null.
                            if (fieldExistsCond == null || fieldExistsCond.FieldIds.Length != 1) throw new ArgumentNullException();
                            var fieldIntegerFieldId = fieldExistsCond.FieldIds[0].FieldId;
                            var fieldIntegerExistCond = new FieldExistsCondition
                            {
                                FieldIds = fieldExistsCond.FieldIds,
                                FieldIsFilled = true,
                                Id = Guid.NewGuid()
                            };
                            // Children offered to nodes of this field exclude every multi-field
                            // condition on the same field. A node's drill-down therefore only
                            // covers other fields.
                            var childrenConds = cConditions.Where(cond => cond is MultiFieldCondition
                                                                            && ((MultiFieldCondition)cond).FieldIds[0].FieldId != fieldIntegerFieldId).ToArray();
                            // The parent is first matched by rule among the supplied nodes, then
                            // by FieldId among parents made earlier in this loop. Two conditions
                            // on one field then share a single new parent.
                            var existsNode = GetNodeByCondition(nodes, fieldIntegerExistCond) ?? addNodes.Find(node => node.FieldId == fieldIntegerFieldId);
                            if (existsNode == null)
                            {
                                existsNode = new ConditionNode(groupControl, fieldIntegerExistCond, childrenConds, false, false);
                                addNodes.Add(existsNode);
                            }
                            else if (GetNodeByCondition(nodes, fieldExistsCond) != null) continue;
                            var fieldIntegerNode = new ConditionNode(groupControl, fieldExistsCond, childrenConds, false, false);
                            ((Control)groupControl).InvokeAction(() => existsNode.Nodes.Add(fieldIntegerNode), false);
                            break;
                        // Date conditions are nested field parent → year → month → day. Where a
                        // condition lands depends on its date type and on which of these levels
                        // already exist.
                        case ConditionType.FixedRangeDateTimeCondition:
                            var fieldMaksTypeCond = newCond as FixedRangeDateTimeCondition;
                            if (fieldMaksTypeCond == null) throw new ArgumentNullException();
                            ConditionNode maskTypeNode = null;
                            ConditionNode nodeDateTimeCon = null;
                            var maskTypeFieldId = fieldMaksTypeCond.FieldIds[0].FieldId;
                            var maskTypeFieldExistCond = new FieldExistsCondition
                            {
                                FieldIds = fieldMaksTypeCond.FieldIds,
                                FieldIsFilled = true,
                                Id = Guid.NewGuid()
                            };
                            // The year and month conditions are built from the condition's Date
                            // only to look up existing year and month nodes. They are never added
                            // to the tree here.
                            var maskTypeYearCond = new FixedRangeDateTimeCondition
                            {
                                Date = fieldMaksTypeCond.Date.StartOfYear(),
                                EndDate = fieldMaksTypeCond.Date.EndOfYear(),
                                FieldIds = fieldMaksTypeCond.FieldIds
                            };
                            var maskTypeMonthCond = new FixedRangeDateTimeCondition
                            {
                                Date = fieldMaksTypeCond.Date.StartOfMonth(),
                                EndDate = fieldMaksTypeCond.Date.EndOfMonth(),
                                FieldIds = fieldMaksTypeCond.FieldIds
                            };
                            var childConditions = cConditions.Where(cond => cond is MultiFieldCondition
                                                    && ((MultiFieldCondition)cond).FieldIds[0].FieldId != maskTypeFieldId).ToArray();
                            existsNode = GetNodeByCondition(nodes, maskTypeFieldExistCond) ?? addNodes.Find(node => node.FieldId == maskTypeFieldId);
                            // Remembers whether the parent was found. A new parent is put into
                            // addNodes only later, once the condition is known to have a place.
                            var existsNodeExisted = (existsNode != null);
                            if (existsNode == null)
                                existsNode = new ConditionNode(groupControl, maskTypeFieldExistCond, childConditions, false, false);

                            // Skip condition if its node already exists in the month group.
                            if (existsNodeExisted)
                            {
                                // Year and month nodes can only be found under a parent that
                                // already existed, so for a new parent maskTypeNode and
                                // nodeDateTimeCon stay null.
                                nodeDateTimeCon = GetNodeByCondition(existsNode.Nodes, maskTypeYearCond);
                                if (nodeDateTimeCon != null)
                                    maskTypeNode = GetNodeByCondition(nodeDateTimeCon.Nodes, maskTypeMonthCond);
                                // The condition is already under its month node. The break leaves
                                // the switch, and the foreach moves to the next condition.
                                if (maskTypeNode != null && GetNodeByCondition(maskTypeNode.Nodes, fieldMaksTypeCond) != null)
                                    break;
                            }

                            // Create virtual date nodes.
                            var virtualDateConditions =
                                GetVirtualDateConditions(fieldMaksTypeCond.FieldIds);
                            // Holds every date-range condition in the whole input, of any field. A
                            // shortcut date node is added only when one of these starts on the
                            // same calendar day as the shortcut.
                            var yearNodes = conds.Where(cond => cond.ConditionType == ConditionType.FixedRangeDateTimeCondition)
                                .OfType<FixedRangeDateTimeCondition>().ToArray();
                            if (virtualDateConditions.HasValues())
                            {
                                foreach (var dateCond in virtualDateConditions)
                                {
                                    // For example, the "today" shortcut starts at DateTime.Today.
                                    // It appears only if some input date condition's Date falls on
                                    // today and the parent has no rule-equal node yet.
                                    if (GetNodeByCondition(existsNode.Nodes, dateCond) != null
                                        || !yearNodes.Any(node => node.Date.Date == dateCond.Date.Date)) continue;
                                    // The copy gives the lambda this iteration's condition object.
                                    var currentDateCond = dateCond;
                                    // The shortcut node receives the same childConditions as the
                                    // real date node, so drilling down from it offers the other
                                    // fields.
                                    var action = new Action(() =>
                                                                {
                                                                    var node = new ConditionNode(groupControl, currentDateCond,
                                                                                                 childConditions, false,
                                                                                                 false);
                                                                    existsNode.Nodes.Add(node);
                                                                });


                                    // Add virtual node.
                                    if (existsNodeExisted &&
                                        groupControl.treeView.InvokeRequired)
                                        groupControl.treeView.Invoke(action);
                                    else
                                        action();
                                }
                            }

                            // Add node to the group matching its date type.
                            var dateType = fieldMaksTypeCond.GetDateType();
                            ConditionNode nodeToAdd;
                            // A month condition goes under its year node and a day condition under
                            // its month node. Any other date type goes directly under the field
                            // parent.
                            switch (dateType)
                            {
                                case FixedRangeDateTimeCondition.DateType.Month:
                                    nodeToAdd = nodeDateTimeCon;
                                    break;
                                case FixedRangeDateTimeCondition.DateType.Day:
                                    nodeToAdd = maskTypeNode;
                                    break;
                                default:
                                    nodeToAdd = existsNode;
                                    break;
                            }
                            // If the target level is missing, the condition is dropped. That
                            // covers every month or day condition under a new parent. The new
                            // parent, including any shortcut nodes just added to it, is then not
                            // kept either.
                            if (nodeToAdd == null || GetNodeByCondition(nodeToAdd.Nodes, fieldMaksTypeCond) != null) continue;
                            // The new parent is kept only here, after the condition has a place to
                            // go.
                            if (!existsNodeExisted)
                                addNodes.Add(existsNode);
                            var newNode = new ConditionNode(groupControl, fieldMaksTypeCond, childConditions, false, false);
                            ((Control) groupControl.treeView).InvokeAction(() => nodeToAdd.Nodes.Add(newNode), false);
                            break;
                        // Same pattern as the selection case: one field id required, shared field
                        // parent, and a skip when a reused parent's rule is already present.
                        case ConditionType.FixedRangeLongCondition:
                            var fixedRangeFieldIntCond = newCond as FixedRangeLongCondition;
                            if (fixedRangeFieldIntCond == null || fixedRangeFieldIntCond.FieldIds.Length != 1) throw new ArgumentNullException();
                            var fixedIntFieldId = fixedRangeFieldIntCond.FieldIds[0].FieldId;
                            var fixedIntFieldIntCond = new FieldExistsCondition
                            {
                                FieldIds = fixedRangeFieldIntCond.FieldIds,
                                FieldIsFilled = true,
                                Id = Guid.NewGuid()
                            };
                            childConditions = cConditions.Where(cond => cond is MultiFieldCondition
                                                                        && ((MultiFieldCondition)cond).FieldIds[0].FieldId != fixedIntFieldId).ToArray();
                            existsNode = GetNodeByCondition(nodes, fixedIntFieldIntCond) ?? addNodes.Find(node => node.FieldId == fixedIntFieldId);
                            if (existsNode == null)
                            {
                                existsNode = new ConditionNode(groupControl, fixedIntFieldIntCond, childConditions, false, false);
                                addNodes.Add(existsNode);
                            }
                            else if (GetNodeByCondition(nodes, fixedRangeFieldIntCond) != null) continue;
                            var fixedIntFieldNode = new ConditionNode(groupControl, fixedRangeFieldIntCond, childConditions, false, false);
                            ((Control) groupControl.treeView).InvokeAction(() => existsNode.Nodes.Add(fixedIntFieldNode), false);
                            break;
                        case ConditionType.StringEqualsCondition:
                            var stringEqualsCond = newCond as StringEqualsCondition;
                            if (stringEqualsCond == null || stringEqualsCond.FieldIds.Length != 1) throw new ArgumentNullException();
                            // A string condition without a Value is ignored. It creates no parent
                            // and no node.
                            if (stringEqualsCond.Value == null) break;
                            var stringFieldId = stringEqualsCond.FieldIds[0].FieldId;
                            var stringExistsCond = new FieldExistsCondition
                            {
                                FieldIds = stringEqualsCond.FieldIds,
                                FieldIsFilled = true,
                                Id = Guid.NewGuid()
                            };
                            childConditions = cConditions.Where(cond => cond is MultiFieldCondition
                                                                        && ((MultiFieldCondition)cond).FieldIds[0].FieldId != stringFieldId).ToArray();
                            existsNode = GetNodeByCondition(nodes, stringExistsCond) ?? addNodes.Find(node => node.FieldId == stringFieldId);
                            if (existsNode == null)
                            {
                                existsNode = new ConditionNode(groupControl, stringExistsCond, childConditions, false, false);
                                addNodes.Add(existsNode);
                            }
                            else if (GetNodeByCondition(nodes, stringEqualsCond) != null) continue;
                            var stringNode = new ConditionNode(groupControl, stringEqualsCond, childConditions, false, false);
                            ((Control)groupControl.treeView).InvokeAction(() => existsNode.Nodes.Add(stringNode), false);
                            break;
                    }
                }
                // Returns null, not an empty array, when no new parent was created, even if
                // children were added to existing parents. Callers must handle null.
                if (addNodes.Count <= 0) return null;
                foreach (var child in addNodes)
                {
                    // Each new parent's children are passed to GroupConditionNodes. When it
                    // returns nodes, they replace the parent's direct children.
                    var lazyChildren = GroupConditionNodes(child.Nodes.Cast<ConditionNode>().ToArray(), groupControl, 20, 10);
                    if (lazyChildren.HasValues())
                    {
                        child.Nodes.Clear();
                        child.Nodes.AddRange(lazyChildren);
                    }
                }
                // New parents are returned ordered by comparing their Text with string.CompareTo.
                var nodesAdded = addNodes.ToSortedArray((x, y) => x.Text.CompareTo(y.Text));
                return nodesAdded;
            }

            /// <summary>
            /// Gets virtual date conditions for navigating recent dates added etc.
            /// </summary>
            /// <param name="fieldIds">
            /// Field ids to make query for.
            /// </param>
            private static FixedRangeDateTimeCondition[] GetVirtualDateConditions(SearchFieldId[] fieldIds)
            {
                // Returns null unless exactly one field id is given. BuildNodes iterates the
                // result only after HasValues.
                if (fieldIds == null || fieldIds.Length != 1) return null;
                var dateCond = new List<FixedRangeDateTimeCondition>
                {
                    new FixedRangeDateTimeCondition
                        {
                            // The three ranges, each ending at the end of the current day, are:
                            // today; yesterday's midnight onward, which spans two calendar days;
                            // and the day seven days back at midnight onward, which spans eight
                            // calendar days including today.
                            Date = DateTime.Today,
                            EndDate = DateTime.Today.EndOfDay(),
                            FieldIds = fieldIds,
                            Text = ResourceStrings.Get("DateTime.Term.Today")
                        },
                    new FixedRangeDateTimeCondition
                        {
                            Date = DateTime.Today.AddDays(-1),
                            EndDate = DateTime.Now.EndOfDay(),
                            FieldIds = fieldIds,
                            Text = ResourceStrings.Get("DateTime.Term.SinceYesterday")
                        },
                    new FixedRangeDateTimeCondition
                        {
                            Date = DateTime.Today.AddDays(-7),
                            EndDate = DateTime.Now.EndOfDay(),
                            FieldIds = fieldIds,
                            Text = ResourceStrings.Get("DateTime.Term.LastWeek")
                        }
                };
                // The forward-looking range is added only when
                // PropertyDefinitionInfo.IsAlwaysPastDateTime is false for the field. It runs from
                // the end of today to the end of the seventh day ahead.
                if (!PropertyDefinitionInfo.IsAlwaysPastDateTime(fieldIds[0].FieldId))
                    dateCond.Add(new FixedRangeDateTimeCondition
                    {
                        Date = DateTime.Now.EndOfDay(),
                        EndDate = DateTime.Today.AddDays(7).EndOfDay(),
                        FieldIds = fieldIds,
                        Text = ResourceStrings.Get("DateTime.Term.NextWeek")
                    });
                return dateCond.ToArray();
            }

            /// <summary>
            /// Gets child conditions with result.
            /// </summary>
            /// <param name="parentConds">
            /// Parent conditions to keep.
            /// </param>
            /// <param name="childConds">
            /// Child conditions to search.
            /// </param>
            private static IEnumerable<Guid> GetChildConditionsWithResult(Guid[] parentConds, Guid[] childConds)
            {
                // Returns an empty array without calling the service when either list is null or
                // empty.
                if (parentConds.IsNullOrEmpty() || childConds.IsNullOrEmpty()) return Empty<Guid>.Array;
                var resp = ServiceClient.TorviviaServiceClient.GetChildConditionsWithResult(new GetChildConditionsWithResultArg
                {
                    ParentConditions = parentConds,
                    ChildConditions = childConds
                });
                // Any result other than Successfully, and a successful but empty answer, both come
                // back as an empty array. Callers cannot tell a failure from "no child has
                // results".
                return resp.Result == GetChildConditionsWithResultResult.Successfully && resp.ChildConditions.HasValues() ? resp.ChildConditions : Empty<Guid>.Array;
            }

            /// <summary>
            /// Removes condition from node list.
            /// </summary>
            /// <param name="groupControl">
            /// Where to remove condition from.
            /// </param>
            /// <param name="conditionId">
            /// Remove conditions with parent and child condition with this id.
            /// </param>
            internal static void RemoveCondition(GroupControl groupControl, Guid conditionId)
            {
                // First, the id is removed from the child-condition list of every node registered
                // in _conditionNodes, under any key. Each list is copied with ToList before its
                // nodes are visited.
                foreach (var node in groupControl._conditionNodes.SelectMany(pair => pair.Value.ToList(), (pair, item) => item))
                    node._childConditions.Remove(conditionId);
                // Remove parent condition..
                groupControl._conditions.Remove(conditionId);
                // Remove list of nodes related to removed parent condition.
                List<ConditionNode> nodes;
                // With no node list under this id, only the child references and the _conditions
                // entry are removed.
                if (!groupControl._conditionNodes.TryGetValue(conditionId, out nodes)) return;
                // The loop runs over a copy, so it stays valid if RemoveNode changes this list.
                // The dictionary entry is removed only after every node in it has been removed.
                foreach (var group in nodes.ToList())
                    group.RemoveNode();
                groupControl._conditionNodes.Remove(conditionId);
            }

            /// <summary>
            /// Gets node by Condition Instance rule and type equivalent.
            /// Only equal rules (value, date, looseness etc.) is checked. Id and Text is ignored.
            /// </summary>
            /// <param name="nodes">
            /// Nodes to search.
            /// </param>
            /// <param name="cond">
            /// Condition where equal rules checks is made.
            /// </param>
            private static ConditionNode GetNodeByCondition(IEnumerable nodes, Condition cond)
            {
                // Only the direct items of nodes are scanned, not their descendants. Each item is
                // cast to ConditionNode. Supported condition types are date range, field exists,
                // string equals, selection contains and long range. Any other type returns null
                // without scanning.
                if (nodes == null) return null;
                var fieldMaksTypeCond = cond as FixedRangeDateTimeCondition;
                var fieldExistsCond = cond as FieldExistsCondition;
                var stringEqualsCond = cond as StringEqualsCondition;
                var fieldContainsCond = cond as SelectionContainsAnyIdCondition;
                var fixedRangeFieldIntCond = cond as FixedRangeLongCondition;
                if (fieldMaksTypeCond != null || fieldExistsCond != null || stringEqualsCond != null ||
                    fieldContainsCond != null || fixedRangeFieldIntCond != null)
                    foreach (var childGroup in nodes)
                    {
                        var others = ((ConditionNode)childGroup).Condition;
                        var otherConditionType = others.ConditionType;
                        // A match needs both the same ConditionType and RuleEquals. The first
                        // match in enumeration order is returned.
                        if (fieldExistsCond != null && otherConditionType == ConditionType.FieldExistsCondition)
                        {
                            var otherFieldExistsCond = others as FieldExistsCondition;
                            if (otherFieldExistsCond != null && otherFieldExistsCond.RuleEquals(fieldExistsCond))
                                return (ConditionNode)childGroup;
                        }
                        else if (fixedRangeFieldIntCond != null && otherConditionType == ConditionType.FixedRangeLongCondition)
                        {
                            var otherFixedRangeIntCond = others as FixedRangeLongCondition;
                            if (otherFixedRangeIntCond != null && otherFixedRangeIntCond.RuleEquals(fixedRangeFieldIntCond))
                                return (ConditionNode)childGroup;
                        }
                        else if (fieldContainsCond != null && otherConditionType == ConditionType.SelectionContainsAnyIdCondition)
                        {
                            var selectionCond = others as SelectionContainsAnyIdCondition;
                            if (selectionCond != null && selectionCond.RuleEquals(fieldContainsCond))
                                return (ConditionNode)childGroup;
                        }
                        else if (fieldMaksTypeCond != null && otherConditionType == ConditionType.FixedRangeDateTimeCondition)
                        {
                            var fixedDateCond = others as FixedRangeDateTimeCondition;
                            if (fixedDateCond != null && fixedDateCond.RuleEquals(fieldMaksTypeCond))
                                return (ConditionNode)childGroup;
                        }
                        else if (stringEqualsCond != null && otherConditionType == ConditionType.StringEqualsCondition)
                        {
                            var stringCond = others as StringEqualsCondition;
                            if (stringCond != null && stringCond.RuleEquals(stringEqualsCond))
                                return (ConditionNode)childGroup;
                        }
                    }
                return null;
            }

            /// <summary>
            /// Gets all parents node conditions to this node.
            /// </summary>
            private ConditionNode[] GetParentNodes()
            {
                // The array starts with this node, followed by each ancestor up to the first
                // parent that is not a ConditionNode. For a day node this gives day, month, year,
                // field parent.
                var parent = Parent as ConditionNode;
                var nodes = new List<ConditionNode> { this };
                while (parent != null)
                {
                    nodes.Add(parent);
                    parent = parent.Parent as ConditionNode;
                }
                return nodes.ToArray();
            }

            /// <summary>
            /// Gets conditions applied to this node and its parents.
            /// </summary>
            private Condition[] GetConditions()
            {
                // A top-level node returns only its own condition. Otherwise the walk stops before
                // the top-level ancestor, so that ancestor's condition is left out.
                if (Parent == null) return Condition.WrapInArray();
                var isntances = new List<Condition>();
                ConditionNode parent = this;
                var lastField = Guid.Empty;
                while (parent != null && parent.Parent != null)
                {
                    var currentField = parent.FieldId;
                    // In a run of adjacent nodes that share a FieldId, only the nearest node's
                    // condition is kept. A day node under month and year nodes of the same field
                    // contributes just the day condition. The result lists the nearest node first.
                    if (lastField != currentField)
                        isntances.Add(parent.Condition);
                    lastField = currentField;
                    parent = parent.Parent as ConditionNode;
                }
                return isntances.ToArray();
            }

            /// <summary>
            /// Gets fields applied to this node and its parents.
            /// For example groups -> year -> month, will return group, year, month.
            /// </summary>
            internal Guid[] GetFieldIds()
            {
                // Uses the same walk and run-merging as GetConditions, but collects FieldIds.
                if (Parent == null) return FieldId.WrapInArray();
                var parents = new List<Guid>();
                ConditionNode parent = this;
                Guid lastField = Guid.Empty;
                while (parent != null && parent.Parent != null)
                {
                    var currentField = parent.FieldId;
                    // Only adjacent duplicates are merged. For example, in the chain top → A(F1) →
                    // B(F1) → C(F2), calling this on C adds F2 and F1, skips A's repeated F1, and
                    // stops at top.
                    if (lastField != currentField)
                        parents.Add(currentField);
                    lastField = currentField;
                    parent = parent.Parent as ConditionNode;
                }
                // Reversing puts the outermost field first, so the example gives [F1, F2].
                parents.Reverse();
                return parents.ToArray();
            }

            /// <summary>
            /// Gets IDs of this node and its parents.
            /// </summary>
            internal Guid[] GetIds()
            {
                // Unlike GetConditions, this includes the top-level ancestor and does not merge
                // nodes of the same field. The nearest node comes first.
                var ids = new List<Guid>();
                ConditionNode parent = this;
                while (parent != null)
                {
                    ids.Add(parent._id);
                    parent = parent.Parent as ConditionNode;
                }
                return ids.ToArray();
            }


            /// <summary>
            /// Gets combined condition of current condition and parent conditions.
            /// </summary>
            internal Condition GetEditableCombinedCondition()
            {
                // The node's conditions are merged into one condition for editing, with each long
                // range rewritten as two comparisons.
                var conditions = Array.ConvertAll(GetConditions(), cond =>
                {
                    var longRangeCond = cond as FixedRangeLongCondition;
                    if (longRangeCond != null)
                        return new ConditionGroup
                        {
                            Operator = LogicalOperator.And,
                            SubConditions = new Condition[]
                                {
                                    new ComparingLongCondition
                                        {
                                            // The inclusive range becomes "≥ lower AND < upper +
                                            // 1". For example, 5..10 turns into ≥ 5 and < 11. Each
                                            // comparison gets its FieldIds through CloneObj.
                                            FieldIds = longRangeCond.FieldIds.CloneObj(),
                                            Operator = ValueComparingOperator.GreaterThanOrEqual,
                                            Value = longRangeCond.IncludingLowerBound
                                        },
                                    new ComparingLongCondition
                                        {
                                            FieldIds = longRangeCond.FieldIds.CloneObj(),
                                            Operator = ValueComparingOperator.LessThan,
                                            Value = longRangeCond.IncludingUpperBound + 1
                                        }
                                }
                        };
                    return cond;
                });
                // A single condition is returned as it is. Several are wrapped in a ConditionGroup
                // whose Operator is left unset here.
                return conditions.Length == 1 ? conditions[0] : new ConditionGroup { SubConditions = conditions };
            }
            
            /// <summary>
            /// Clears neighbouring nodes.
            /// </summary>
            internal void ClearNeighbouring()
            {
                // Does nothing for a top-level node or when the parent has no children. The work
                // runs as one action through InvokeAction, with tree updates suspended while it
                // runs.
                if (Parent == null || Parent.Nodes.IsNullOrEmpty()) return;
                Action action = () =>
                {
                    var parentChildren = Parent.Nodes.OfType<ConditionNode>().Where(c => c != this);
                    using (_groupControl.treeView.GetUpdateSuspender())
                    {
                        foreach (var child in parentChildren)
                        {
                            // For a field-parent sibling, its children are cleared and marked not
                            // expanded, except separators and date-range nodes. The sibling itself
                            // is not cleared.
                            if (child.Condition.ConditionType == ConditionType.FieldExistsCondition)
                            {
                                foreach (var item in child.Nodes)
                                {
                                    var cond = item as ConditionNode;
                                    if (cond == null || cond.Seperator || cond.Condition.ConditionType == ConditionType.FixedRangeDateTimeCondition) continue;
                                    cond.Clear();
                                    cond.Expanded = false;
                                }
                            }
                            else if (child.IsExpanded && !child.Seperator && child.Condition.ConditionType != ConditionType.FixedRangeDateTimeCondition)
                            {
                                child.Clear();
                                child.Expanded = false;
                            }
                            // With false, TreeNode.Collapse also collapses every descendant of the
                            // sibling.
                            child.Collapse(false);
                        }
                    }
                };
                try
                {
                    _groupControl.treeView.InvokeAction(action, false);
                }
                catch (Exception ex)
                {
                    // The wrapping exception is constructed but not thrown, so a failure here does
                    // not reach the caller of ClearNeighbouring.
                    new TorviviaClientException("Error clearing click finder neighbourhood", ex, true);
                }
            }
        }
    }
}
