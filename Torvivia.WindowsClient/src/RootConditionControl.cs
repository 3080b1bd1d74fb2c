/*
 * Top-level host of a condition editor. It holds one child condition control, either a single
 * condition or a group tree, plus the ConditionMenuControl shared by the nodes and an optional
 * action button. Descendants call Select, ShowMenu and HideMenu on it, so one node at a time is
 * selected and carries the menu. Its height is the child's height plus a fixed menu strip,
 * recomputed when the child resizes or is replaced. Removing the child puts a fresh empty single
 * condition in its place.
 */
using System;
using System.Windows.Forms;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
using LanbeVo;
using System.Drawing;

namespace Torvivia.WindowsClient
{
    public sealed class RootConditionControl : GroupBaseConditionControl, IRootConditionControl, ILocalizable
    {
        public Guid GroupId { get; private set; }

        /// <summary>
        /// Space added below the child: a 120-pixel child gives a 150-pixel root.
        /// </summary>
        private const int MenuHeight = 30;

        private readonly ConditionMenuControl _conditionMenu;
        private ConditionControl _conditionControl;
        private readonly Button _button;

        /// <summary>
        /// The currently selected node, or null. It is changed only in Select.
        /// </summary>
        private ConditionControl _selectedConditionControl;

        internal RootConditionControl(int width, [NotNull] PropertyDefinition[] fieldDefinitions, ContentType contentType, Condition condition = null, Button button = null, bool forSearch = false, Guid groupId = new Guid())
            : base(fieldDefinitions, contentType, forSearch, condition)
        {
            BackColor = Color.WhiteSmoke;
            GroupId = groupId;
            _conditionMenu = new ConditionMenuControl();
            // A null condition gives an empty single condition, a ConditionGroup gives a group
            // tree, and any other condition gives a single condition loaded from it.
            if (condition == null)
            {
                _conditionControl = new SingleConditionControl(this, width, fieldDefinitions, contentType);                
            }
            else
            {
                var group = condition as ConditionGroup;
                if (group != null)
                {
                    _conditionControl = new GroupConditionControl(this, group.Operator, width, fieldDefinitions, contentType, group);
                }
                else
                {
                    _conditionControl = new SingleConditionControl(this, width, fieldDefinitions, contentType, condition);
                }                
            }
            // Keeps the root's height following the child.
            _conditionControl.Resize += ChildResize;
            Width = width;
            SetHeight();
            AddEvents(_conditionControl);
            Controls.Add(_conditionControl);
            Controls.Add(_conditionMenu);
            if (button != null)
            {
                _button = button;
                // Pins the button to the bottom-right corner, 5 pixels from the right and 2 from
                // the bottom. This runs after SetHeight, so Height already includes the menu
                // strip. For example, width 400 and a 75-pixel button give Left 320. The anchor
                // keeps the button there when the root resizes.
                button.Left = Width - button.Width - 5;
                button.Top = Height - button.Height - 2;
                button.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
                Controls.Add(button);
            }
            // A click on the root background clears the selection and raises ShowToolboxItem with
            // the root as sender.
            MouseClick += (s, e) => Select(null, new Point(), s, e);
            // On every layout the child is stretched to the root's full width.
            Layout += (s, e) => _conditionControl.Width = Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _conditionMenu.Dispose();                
            }
            base.Dispose(disposing);
        }

        internal void ClickButton()
        {
            if (_button != null) _button.PerformClick();
        }

        internal void ShowMenu(ConditionControl conditionControl, Point location)
        {
            // The location arrives in screen coordinates, since groups pass PointToScreen. It is
            // converted to root client coordinates because the menu is a child of the root.
            conditionControl.AttachMenu(_conditionMenu);
            _conditionMenu.ShowAtPosition(PointToClient(location));    
        }

        internal void HideMenu(ConditionControl conditionControl)
        {
            conditionControl.DetachMenu(_conditionMenu);
            _conditionMenu.HideMenu();
        }

        protected override void ChildRemove(object sender, EventArgs e)
        {
            // Clearing the selection first keeps the disposed child from staying in
            // _selectedConditionControl.
            Select(null);
            RemoveEvents((ConditionControl)sender);
            Controls.Remove(_conditionControl);
            _conditionControl.Dispose();
            _conditionControl = new SingleConditionControl(this, Width, FieldDefinitions, ContentType);
            AddEvents(_conditionControl);
            Controls.Add(_conditionControl);
            SetHeight();
        }

        protected override void ReplaceChild(ConditionControl oldChild, ConditionControl newChild)
        {
            Controls.Remove(_conditionControl);
            // The new child gets the Resize hook so the root's height follows it.
            Controls.Add(_conditionControl = (ConditionControl) newChild);
            SetHeight();
            newChild.ParentGroup = this;
            newChild.Resize += ChildResize;
        }

        protected override void ChildAppend(object sender, EventArgs e)
        {
            // Appending at root level is handed to ChildExpand with And.
            ChildExpand(sender, ExpandConditionEventArgs.And);
        }

        protected override void SetHeight()
        {
            Height = _conditionControl.Height + MenuHeight;
        }

        private void ChildResize(object sender, EventArgs e)
        {
            SetHeight();
        }

        internal void Select(ConditionControl conditionControl, Point location = new Point(), object sender = null, EventArgs e = null)
        {

            // ShowToolboxItem fires whenever a sender is given, before the equality check, so
            // repeated clicks on the same node still raise it.
            if(sender != null) ShowToolboxItem.InvokeEvent(sender, e);
            
            // Selecting A and then B calls A.SetSelected(false) and then B.SetSelected(true).
            // Selecting the same node again changes nothing, and passing null only clears the
            // selection.
            if (_selectedConditionControl == conditionControl) return;
            if (_selectedConditionControl != null) _selectedConditionControl.SetSelected(false, location);
            _selectedConditionControl = conditionControl;
            if (conditionControl != null) conditionControl.SetSelected(true, location);            
        }

        public override void SetSelected(bool value, Point location)
        {
            // The root never marks itself selected, so this call throws.
            throw new InvalidOperationException();
        }

        public override Condition ToCondition(bool showError)
        {
            return _conditionControl.ToCondition(showError);
        }

        public override void SetFocus()
        {
            if (_conditionControl != null) _conditionControl.SetFocus();
        }

        /// <summary>
        /// These interface events forward to the control's own Click, Layout and Paint events.
        /// </summary>
        event EventHandler IRootConditionControl.Click
        {
            add { Click += value; }
            remove { Click -= value; }
        }

        event LayoutEventHandler IRootConditionControl.Layout
        {
            add { Layout += value; }
            remove { Layout -= value; }
        }

        event PaintEventHandler IRootConditionControl.Paint
        {
            add { Paint += value; }
            remove { Paint -= value; }
        }

        int IRootConditionControl.Height
        {
            get { return Height; }
        }

        public event EventHandler ShowToolboxItem;

        public void SetResourceStrings()
        {
            // The button is localized only if it implements ILocalizable; when there is no button
            // the check is false.
            if (_button is ILocalizable)
                ((ILocalizable)_button).SetResourceStrings();
        }
    }
}
