/*
 * Base for the controls that make up a condition tree. Each control links to its containing group
 * through ParentGroup, and walking those links upward reaches the root. AttachMenu takes a
 * ConditionMenuControl and sets its split buttons from the parent group's operator. It also
 * re-raises the menu's Append, Expand and Remove events with the control itself as sender, so the
 * parent group receives them. DetachMenu undoes those subscriptions, and subclasses raise Remove
 * and SolveBracket directly through the protected helpers.
 */
using System;
using System.Drawing;
using JetBrains.ReSharper.Annotations;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public abstract class ConditionControl : ConditionControlBase
    {
        /// <summary>
        /// Condition this control was built from, kept exactly as passed in and allowed to be null.
        /// </summary>
        public readonly Condition OriginalCondition;

        protected ConditionControl([CanBeNull] Condition originalCondition)
        {
            this.OriginalCondition = originalCondition;
        }

        public event EventHandler<ExpandConditionEventArgs> Expand;
        public event EventHandler Append;
        public event EventHandler SolveBracket;
        public event EventHandler Remove;

        protected void InvokeRemove()
        {
            Remove.InvokeEvent(this);
        }

        protected void InvokeSolveBracket()
        {
            SolveBracket.InvokeEvent(this);
        }

        /// <summary>
        /// Points to the containing group; null marks the top of the tree, which Root expects to be
        /// a RootConditionControl.
        /// </summary>
        internal GroupBaseConditionControl ParentGroup;

        protected RootConditionControl Root
        {
            get
            {
                for (ConditionControl control = this; ; )
                {
                    var parentGroup = control.ParentGroup;
                    // The cast throws InvalidCastException if the topmost control is not a
                    // RootConditionControl.
                    if (parentGroup == null)
                        return (RootConditionControl)control;
                    control = parentGroup;
                }
            }
        }

        public void AttachMenu([NotNull] ConditionMenuControl menu)
        {
            // Top-level controls pass true for all three flags. Under And the first flag is false,
            // under Or the second, and under Nor the second and third. Any other operator makes no
            // ShowSplitButtons call.
            if (ParentGroup == null || ParentGroup is RootConditionControl)
                menu.ShowSplitButtons(true, true, true);
            else
            {
                switch (ParentGroup.Operator)
                {
                    case LogicalOperator.And:
                        menu.ShowSplitButtons(false, true, true);
                        break;
                    case LogicalOperator.Or:
                        menu.ShowSplitButtons(true, false, true);
                        break;
                    case LogicalOperator.Nor:
                        menu.ShowSplitButtons(true, false, false);
                        break;
                }
            }
            // Handlers are instance methods so DetachMenu can remove exactly these; attaching the
            // same menu twice without detaching subscribes twice.
            menu.Append += OnAppend;
            menu.Expand += OnExpand;
            menu.Remove += OnRemove;
        }

        private void OnAppend(object s, EventArgs e)
        {
            Append.InvokeEvent(this, e);
        }

        private void OnExpand(object s, ExpandConditionEventArgs e)
        {
            Expand.InvokeEvent(this, e);
        }

        private void OnRemove(object s, EventArgs e)
        {
            Remove.InvokeEvent(this, e);
        }

        public void DetachMenu([NotNull] ConditionMenuControl menu)
        {
            menu.Append -= OnAppend;
            menu.Expand -= OnExpand;
            menu.Remove -= OnRemove;
        }

        public abstract void SetSelected(bool value, Point location);
    }
}
