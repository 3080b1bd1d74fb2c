using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities
{
    /// <summary>
    /// Extension methods for controls: running code on the control's thread, suspending layout,
    /// update or redraw, and small conversions.
    /// </summary>
    public static class Extensions
    {
        /// <summary>
        /// Runs the action on the control's thread: directly when already there, else through
        /// Invoke, or BeginInvoke when wait is false.
        /// </summary>
        [PublicAPI]
        public static void InvokeAction([NotNull] this Control control, [NotNull] Action action, bool wait = true)
        {
            if (!control.InvokeRequired)
                action();
            else if (wait)
                control.Invoke(action);
            else
                control.BeginInvoke(action);
        }

        [PublicAPI]
        public static void InvokeAction<T>([NotNull] this Control control, [NotNull] Action<T> action, T arg, bool wait = true)
        {
            control.InvokeAction(() => action(arg), wait);
        }

        [PublicAPI]
        public static void InvokeAction<T1, T2>([NotNull] this Control control, [NotNull] Action<T1, T2> action, T1 arg1, T2 arg2, bool wait = true)
        {
            control.InvokeAction(() => action(arg1, arg2), wait);
        }

        [PublicAPI]
        public static void InvokeAction<T1, T2, T3>([NotNull] this Control control, [NotNull] Action<T1, T2, T3> action, T1 arg1, T2 arg2, T3 arg3, bool wait = true)
        {
            control.InvokeAction(() => action(arg1, arg2, arg3), wait);
        }

        [PublicAPI]
        public static T InvokeFunc<T>([NotNull] this Control control, [NotNull] Func<T> func)
        {
            return control.InvokeRequired ? (T)control.Invoke(func) : func();
        }

        [PublicAPI]
        public static TResult InvokeFunc<T, TResult>([NotNull] this Control control, [NotNull] Func<T, TResult> func, T arg)
        {
            return control.InvokeFunc(() => func(arg));
        }

        [PublicAPI]
        public static TResult InvokeFunc<T1, T2, TResult>([NotNull] this Control control, [NotNull] Func<T1, T2, TResult> func, T1 arg1, T2 arg2)
        {
            return control.InvokeFunc(() => func(arg1, arg2));
        }

        /// <summary>
        /// SuspendLayout now, ResumeLayout on Dispose.
        /// </summary>
        [NotNull, PublicAPI]
        public static IDisposable GetLayoutSuspender([NotNull] this Control control, bool performLayout = true)
        {
            control.SuspendLayout();
            return new DisposeAction(() => control.ResumeLayout(performLayout));
        }

        /// <summary>
        /// BeginUpdate now, EndUpdate on Dispose.
        /// </summary>
        [NotNull, PublicAPI]
        public static IDisposable GetUpdateSuspender([CanBeNull] this TreeView treeView)
        {
            return new TreeViewUpdateSuspender(treeView);
        }

        [NotNull, PublicAPI]
        public static IDisposable GetUpdateSuspender([NotNull] this ListView listView)
        {
            listView.BeginUpdate();
            return new DisposeAction(listView.EndUpdate);
        }

        /// <summary>
        /// The control stops redrawing until Dispose, then repaints once.
        /// </summary>
        [NotNull, PublicAPI]
        public static IDisposable GetRedrawSuspender([CanBeNull] this Control control)
        {
            return new RedrawSuspender(control);
        }

        [PublicAPI, Pure]
        public static Padding NegativeToZero(this Padding padding)
        {
            return new Padding(Math.Max(0, padding.Left), Math.Max(0, padding.Top), Math.Max(0, padding.Right), Math.Max(0, padding.Bottom));
        }

        [PublicAPI, Pure]
        public static bool LeftOrRight(this MouseButtons buttons)
        {
            return (buttons & (MouseButtons.Left | MouseButtons.Right)) != 0;
        }

        [PublicAPI, Pure]
        public static bool Left(this MouseButtons buttons)
        {
            return (buttons & MouseButtons.Left) != 0;
        }

        [PublicAPI, Pure]
        public static bool Right(this MouseButtons buttons)
        {
            return (buttons & MouseButtons.Right) != 0;
        }

        /// <summary>
        /// The mouse event of a child control (the sender) in the coordinates of its parent.
        /// </summary>
        [NotNull, PublicAPI, Pure]
        public static MouseEventArgs ToParentLocation([NotNull] this MouseEventArgs e, object sender)
        {
            var child = sender as Control;
            return child == null ? e : new MouseEventArgs(e.Button, e.Clicks, e.X + child.Left, e.Y + child.Top, e.Delta);
        }

        /// <summary>
        /// Drag events carry screen coordinates, which are the same for the child and its parent.
        /// </summary>
        [NotNull, PublicAPI, Pure]
        public static DragEventArgs ToParentLocation([NotNull] this DragEventArgs e, object sender)
        {
            return e;
        }

        /// <summary>
        /// The mouse position of the drag event, in screen coordinates.
        /// </summary>
        [PublicAPI, Pure]
        public static Point Location([NotNull] this DragEventArgs e)
        {
            return new Point(e.X, e.Y);
        }

        /// <summary>
        /// The size with the margin; Size.Empty for null.
        /// </summary>
        [PublicAPI, Pure]
        public static Size TotalSize([CanBeNull] this Control control)
        {
            return control == null ? Size.Empty : control.Size + control.Margin.Size;
        }

        [PublicAPI, Pure, CanBeNull]
        public static Control FirstOrDefault([NotNull] this Control.ControlCollection controls)
        {
            return controls.Count > 0 ? controls[0] : null;
        }

        /// <summary>
        /// The checked nodes of the whole tree below the collection, parents before children.
        /// </summary>
        [NotNull, PublicAPI, Pure]
        public static TreeNode[] CheckedNodes([NotNull] this TreeNodeCollection nodes)
        {
            var result = new List<TreeNode>();
            AddCheckedNodes(nodes, result);
            return result.ToArray();
        }

        private static void AddCheckedNodes(TreeNodeCollection nodes, List<TreeNode> result)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.Checked)
                    result.Add(node);
                AddCheckedNodes(node.Nodes, result);
            }
        }

        private sealed class DisposeAction : IDisposable
        {
            private Action _action;

            internal DisposeAction(Action action)
            {
                _action = action;
            }

            void IDisposable.Dispose()
            {
                // Runs once, also if Dispose is called again.
                var action = _action;
                _action = null;
                if (action != null)
                    action();
            }
        }
    }
}
