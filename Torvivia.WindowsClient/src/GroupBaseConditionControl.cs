/*
 * Base for condition controls that hold child conditions joined by one logical operator. Through
 * AddEvents, a group subscribes to each child's Append, Expand, Remove and SolveBracket events.
 * Expanding a child wraps it in a new GroupConditionControl, while solving a bracket unwraps a
 * group back to its remaining child. Both paths rewire subscriptions so each child stays hooked to
 * its current parent, swap controls through the subclass's ReplaceChild, and reset the root's
 * selection.
 */
using System;
using JetBrains.ReSharper.Annotations;
using Torvivia.WindowsClient.TorviviaServiceReference;
using GarleVia;

namespace Torvivia.WindowsClient
{
    public abstract class GroupBaseConditionControl : ConditionControl
    {
        protected readonly PropertyDefinition[] FieldDefinitions;
        protected readonly ContentType ContentType;

        internal readonly bool ForSearch;

        protected internal LogicalOperator Operator { get; protected set; }

        protected abstract void ReplaceChild(ConditionControl oldChild, ConditionControl newChild);

        /// <summary>
        /// Width handed to new nested groups; by default it is the control's own width.
        /// </summary>
        protected virtual int ConditionsWidth
        {
            get
            {
                return Width;
            }
        }

        protected GroupBaseConditionControl([NotNull] PropertyDefinition[] fieldDefinitions, ContentType contentType, bool forSearch, Condition originalCondition)
            : base(originalCondition)
        {
            FieldDefinitions = fieldDefinitions;
            ContentType = contentType;
            ForSearch = forSearch;
        }

        protected abstract void SetHeight();

        protected ConditionControl AddEvents(ConditionControl child)
        {
            child.Append += ChildAppend;
            child.Expand += ChildExpand;
            child.Remove += ChildRemove;
            child.SolveBracket += ChildSolveBracket;
            return child;
        }

        protected void RemoveEvents(ConditionControl child)
        {
            child.Append -= ChildAppend;
            child.Expand -= ChildExpand;
            child.Remove -= ChildRemove;
            child.SolveBracket -= ChildSolveBracket;
        }

        protected void ChildExpand(object sender, ExpandConditionEventArgs e)
        {
            var child = (ConditionControl)sender;
            // The child is unhooked here because the new group, not this one, becomes its parent.
            RemoveEvents(child);
            var newGroup = new GroupConditionControl(this, e.Operator, ConditionsWidth, FieldDefinitions, ContentType, null);
            AddEvents(newGroup);
            ReplaceChild(child, newGroup);
            // The old child moves into the new group's panel; the flag is false only for Nor.
            newGroup.CreateConditionPanel(child, ConditionsWidth, e.Operator != LogicalOperator.Nor);

            Root.Select(null);
        }

        private void ChildSolveBracket(object sender, EventArgs e)
        {
            // A sender that is not a GroupConditionControl makes this cast throw
            // InvalidCastException.
            var group = (GroupConditionControl)sender;
            RemoveEvents(group);
            ConditionControl child = group.RemainedChild;
            // The remaining child is moved from the dissolved group to this one before the group
            // is disposed, so its events keep reaching a live parent.
            group.RemoveEvents(child);
            AddEvents(child);
            ReplaceChild(group, child);

            group.Dispose();
            SetHeight();

            Root.Select(null);
            // Clearing first and then selecting leaves the promoted child as the selection.
            Root.Select(child);
        }

        protected abstract void ChildAppend(object sender, EventArgs e);

        protected abstract void ChildRemove(object sender, EventArgs e);
    }
}
