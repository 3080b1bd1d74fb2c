/*
 * Edits one logical group of a condition as a nested Windows Forms control. A coloured strip on
 * the left holds a picture combo box that picks And, Or or Nor. A top-down flow panel on the right
 * holds the group's members, each a nested GroupConditionControl or a SingleConditionControl. The
 * constructor builds that tree recursively from an existing ConditionGroup, or leaves the flow
 * panel detached until CreateConditionPanel fills it. Members report append and remove requests
 * back through the base class's events, and selection and the shared menu go through Root.
 * ToCondition walks the members in display order to rebuild a ConditionGroup.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;
using LanbeVo;
using LorvoMex;
using GarleVia;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// The control's own height is copied from the auto-sized flow panel in the constructor,
    /// OnLayout, CreateConditionPanel and SetHeight.
    /// </summary>
    internal sealed class GroupConditionControl : GroupBaseConditionControl
    {
        /// <summary>
        /// Left strip of fixed width that is docked left. Its colour shows the operator, or
        /// ActiveBackColor while the group is selected, and clicking it selects the group.
        /// </summary>
        private Panel _operatorPanel;

        private PictureComboBox<LogicalOperator> _operatorBox;

        /// <summary>
        /// Offset in pixels of the combo box from the strip's top-left corner.
        /// </summary>
        private const int OperatorComboBoxMargin = 7;
        /// <summary>
        /// Members get the group width minus this. For example, a 400-pixel group gives 370-pixel
        /// members, and a nested group's members get 340.
        /// </summary>
        private const int OperatorPanelWidth = 30;
        /// <summary>
        /// The combo box is squared to 16 by 16 pixels.
        /// </summary>
        private const int PictureSize = 16;

        /// <summary>
        /// Holds the members in display order. ToCondition emits that order, and ChildAppend and
        /// ReplaceChild keep it. GrowAndShrink auto-sizing makes its height follow the members.
        /// </summary>
        private readonly FlowLayoutPanel _conditionsPanel;

        /// <summary>
        /// Highlight colour of the selected group. Operator changes do not overwrite it while it is
        /// shown.
        /// </summary>
        private static readonly Color ActiveBackColor = Color.SlateGray;

        /// <summary>
        /// Display data for one operator: strip colour, localized title and 16-pixel image.
        /// </summary>
        private sealed class LogicalOperatorComboBox
        {
            public Color Color;

            public String Title;

            public Images16 Image;
        }

        /// <summary>
        /// Only these three operators have entries. Indexing with any other LogicalOperator throws
        /// KeyNotFoundException, which in the constructor reaches the catch block.
        /// </summary>
        private static readonly Dictionary<LogicalOperator, LogicalOperatorComboBox> LogicalOperatorItems = new Dictionary<LogicalOperator, LogicalOperatorComboBox>
        {
            { LogicalOperator.And, new LogicalOperatorComboBox { Color = Color.LightGreen,         Title = ResourceStrings.Get("LogicalOperator.And"), Image = Images16.CondAnd } },
            { LogicalOperator.Or,  new LogicalOperatorComboBox { Color = Color.LightGoldenrodYellow, Title = ResourceStrings.Get("LogicalOperator.Or"),  Image = Images16.CondOr } },
            { LogicalOperator.Nor, new LogicalOperatorComboBox { Color = Color.LightCoral,         Title = ResourceStrings.Get("LogicalOperator.Nor"), Image = Images16.CondNor } },
        };

        internal GroupConditionControl([NotNull] GroupBaseConditionControl parent, LogicalOperator logicalOperator,
            int width, [NotNull] PropertyDefinition[] fieldDefinitions, ContentType contentType, ConditionGroup condition = null)
            : base(fieldDefinitions, contentType, parent.ForSearch, condition)
        {
            Padding = Padding.Empty;
            Margin = Padding.Empty;
            ParentGroup = parent;
            Operator = logicalOperator;
            this.Width = width;
            try
            {
                _operatorPanel = new Panel
                {
                    Width = OperatorPanelWidth,
                    BackColor = LogicalOperatorItems[logicalOperator].Color,
                    Dock = DockStyle.Left,
                };
                _operatorPanel.MouseClick += OperatorPanelOnMouseClick;

                // Builds one combo item per table entry in key enumeration order. It also records
                // where logicalOperator falls among them, so the box opens with that operator
                // selected.
                var i = 0;
                var selectedIndex = 0;
                var loItems = new PictureComboBoxItem<LogicalOperator>[LogicalOperatorItems.Count];
                foreach (LogicalOperator lo in LogicalOperatorItems.Keys)
                {
                    loItems[i] = new PictureComboBoxItem<LogicalOperator>
                    {
                        Tag = lo,
                        TextAndToolTip = LogicalOperatorItems[lo].Title,
                        Image = LogicalOperatorItems[lo].Image.Image,
                    };
                    if (lo == logicalOperator)
                        selectedIndex = i;
                    i++;
                }

                _operatorBox = new PictureComboBox<LogicalOperator> (loItems, selectedIndex)
                {
                    Location = new Point(OperatorComboBoxMargin, OperatorComboBoxMargin),
                    UseFocusedBackColor = false,
                    BackColor = LogicalOperatorItems[logicalOperator].Color
                };
                _operatorBox.Width = _operatorBox.Height = PictureSize;
                _operatorBox.SelectedItemChanged += OperatorBoxOnSelectedItemChanged;
                _operatorPanel.Controls.Add(_operatorBox);
                Controls.Add(_operatorPanel);

                // Width and Left leave room for the strip. The panel joins Controls here only when
                // a condition is supplied; otherwise CreateConditionPanel adds it.
                _conditionsPanel = new FlowLayoutPanel
                {
                    Width = width - OperatorPanelWidth,
                    Left = OperatorPanelWidth,
                    Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                    FlowDirection = FlowDirection.TopDown,
                    AutoSize = true,
                    AutoSizeMode = AutoSizeMode.GrowAndShrink,
                    Padding = Padding.Empty,
                    Margin = Padding.Empty,
                };
                this.Layout += OnLayout;
                // Sub-conditions that are ConditionGroup become nested group controls with the
                // sub-group's own operator, and all others become single condition controls.
                // AddEvents wires each member so its append and remove requests reach this group.
                if (condition != null)
                {
                    foreach (Condition sub in condition.SubConditions)
                    {
                        var groupSub = sub as ConditionGroup;
                        if (groupSub != null)
                        {
                            var gcc = new GroupConditionControl(this, groupSub.Operator, width - OperatorPanelWidth, FieldDefinitions, ContentType, groupSub);
                            AddEvents(gcc);
                            _conditionsPanel.Controls.Add(gcc);
                        }
                        else
                        {
                            var scc = new SingleConditionControl(this, width - OperatorPanelWidth, FieldDefinitions, ContentType, sub);
                            AddEvents(scc);
                            _conditionsPanel.Controls.Add(scc);
                        }
                    }
                    Controls.Add(_conditionsPanel);
                    this.Height = _conditionsPanel.Height;
                }
            }
            catch
            {
                // On any failure, already attached handlers are detached and the combo box is
                // disposed before the exception is rethrown.
                DoDispose();
                throw;
            }
        }

        private void OperatorPanelOnMouseClick(object sender, MouseEventArgs e)
        {
            // Hands the selection to the root with the click point in screen coordinates. The root
            // passes that point into SetSelected, which passes it on to ShowMenu.
            Root.Select(this, PointToScreen(e.Location), sender, e);
        }

        private void OperatorBoxOnSelectedItemChanged(object sender, PictureComboBox<LogicalOperator>.SelectedItemChangedEventArgs e)
        {
            Operator = e.SelectedItem;
            // While the group is selected its colours are ActiveBackColor and stay untouched.
            // SetSelected(false) later restores the colour of the new Operator.
            if (_operatorPanel.BackColor != ActiveBackColor)
                _operatorPanel.BackColor = LogicalOperatorItems[Operator].Color;
            if (_operatorBox.BackColor != ActiveBackColor)
                _operatorBox.BackColor = LogicalOperatorItems[Operator].Color;
            // An And or Or group with exactly one member raises InvokeSolveBracket, while a Nor
            // group keeps its single member.
            if (Operator != LogicalOperator.Nor && _conditionsPanel.Controls.Count == 1)
            {
                InvokeSolveBracket();
            }
        }

        private void OnLayout(object sender, LayoutEventArgs e)
        {
            // Re-syncs the height and forces every member to ConditionsWidth, so members follow
            // width changes of this group.
            Height = _conditionsPanel.Height;
            foreach (Control c in _conditionsPanel.Controls)
            {
                c.Width = ConditionsWidth;
            }
        }

        private void DoDispose()
        {
            // Nulls the fields so that the null guard in SetSelected skips later calls. Each field
            // is checked because this also runs from the constructor's catch block, where fields
            // may still be unset.
            if (_operatorPanel != null)
            {
                _operatorPanel.MouseClick -= OperatorPanelOnMouseClick;
                _operatorPanel = null;
            }
            if (_operatorBox != null)
            {
                _operatorBox.SelectedItemChanged -= OperatorBoxOnSelectedItemChanged;
                _operatorBox.Dispose();
                _operatorBox = null;
            }
            Layout -= OnLayout;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                DoDispose();
            base.Dispose(disposing);
        }
       
        // called when one member of group, which was single, is converted to group (and group is active)
        internal void CreateConditionPanel(ConditionControl firstChild, int width, bool addAnother = true)
        {
            // Reparents firstChild and sizes it to the member width. Unless addAnother is false,
            // it appends an empty single condition after it, so the group starts with two members.
            // Only then is the flow panel attached and its height copied.
            firstChild.ParentGroup = this;
            AddEvents(firstChild);
            firstChild.Width = width - OperatorPanelWidth;
            _conditionsPanel.Controls.Add(firstChild);
            if (addAnother)
            {
                var newCC = new SingleConditionControl(this, width - OperatorPanelWidth, FieldDefinitions, ContentType);
                AddEvents(newCC);
                _conditionsPanel.Controls.Add(newCC);
            }
            Controls.Add(_conditionsPanel);
            Height = _conditionsPanel.Height;
        }

        protected override int ConditionsWidth
        {
            get { return Width - OperatorPanelWidth; }
        }

        internal ConditionControl RemainedChild
        {
            get
            {
                // Returns the member at index 0. With no members the indexer throws.
                return (ConditionControl)_conditionsPanel.Controls[0];
            }
        }

        protected override void ReplaceChild(ConditionControl oldChild, ConditionControl newChild)
        {
            // Captures the old position before removal so the replacement lands in the same slot.
            // For example, replacing index 1 of three members puts newChild back at 1 rather than
            // at the end.
            var oldChildIndex = _conditionsPanel.Controls.GetChildIndex(oldChild);
            _conditionsPanel.Controls.Remove(oldChild);
            _conditionsPanel.Controls.Add(newChild);
            _conditionsPanel.Controls.SetChildIndex(newChild, oldChildIndex);
            newChild.ParentGroup = this;
        }

        protected override void SetHeight()
        {
            Height = _conditionsPanel.Height;
        }

        protected override void ChildAppend(object sender, EventArgs e)
        {
            // Inserts a new empty single condition right after the sender. With the sender at
            // index 2, the new member goes to 3 and later members shift down.
            var newConditionControl = AddEvents(new SingleConditionControl(this, ConditionsWidth, FieldDefinitions, ContentType, null));
            var conditionControl = (ConditionControl) sender;
            var indexOfConditionControl = _conditionsPanel.Controls.GetChildIndex(conditionControl);
            _conditionsPanel.Controls.Add(newConditionControl);
            _conditionsPanel.Controls.SetChildIndex(newConditionControl, indexOfConditionControl + 1);
            SetHeight();
            Root.Select(null);
        }

        protected override void ChildRemove(object sender, EventArgs e)
        {
            // Selection is cleared and the menu detached from the removed child before that child
            // is disposed.
            Root.Select(null);
            var conditionControl = (ConditionControl) sender;
            RemoveEvents(conditionControl);
            Root.HideMenu(conditionControl);
            _conditionsPanel.Controls.Remove(conditionControl);
            conditionControl.Dispose();
            // With one member left, an And or Or group raises InvokeSolveBracket. With no members
            // left, the group raises InvokeRemove. Otherwise only the height is refreshed, and
            // that includes a Nor group with one member.
            if (Operator != LogicalOperator.Nor && _conditionsPanel.Controls.Count == 1)
            {
                InvokeSolveBracket();
            }
            else if (_conditionsPanel.Controls.IsNullOrEmpty())
            {
                InvokeRemove();
            }
            else
            {
                SetHeight();
            }
            
        }

        public override void SetSelected(bool value, Point location)
        {
            // After DoDispose both fields are null, and selection changes are ignored.
            if (_operatorPanel != null && _operatorBox != null)
            {
                if (value)
                {
                    _operatorPanel.BackColor = _operatorBox.BackColor = ActiveBackColor;
                    Root.ShowMenu(this, location);
                }
                else
                {
                    _operatorPanel.BackColor = _operatorBox.BackColor = LogicalOperatorItems[Operator].Color;
                    Root.HideMenu(this);
                }
            }
        }

        public override Condition ToCondition(bool showError)
        {
            var conditionList = new List<Condition>();
            // Select is lazy, so the loop stops at the first member whose ToCondition returns
            // null, and the whole group yields null. For example, with three members and the
            // second failing, the third is never converted.
            foreach (Condition subCondition in _conditionsPanel.Controls.Cast<ConditionControl>().Select(cc => cc.ToCondition(showError)))
            {
                if (subCondition == null) return null;
                conditionList.Add(subCondition);
            }
            return new ConditionGroup { Operator = Operator, SubConditions = conditionList.ToArray() };
        }

        public override void SetFocus()
        {
            // Focus goes to the first member if there is one, and nested groups pass it on to
            // their own first member.
            var childConditionControl = _conditionsPanel.Controls.Cast<ConditionControl>().FirstOrDefault();
            if (childConditionControl != null) childConditionControl.SetFocus();
        }
    }
}
