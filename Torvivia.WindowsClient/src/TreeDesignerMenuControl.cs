/*
 * A floating button strip for the tree designer. The owner builds a TreeDesignerButton with a type
 * and passes it to AddButton, which creates the matching IconButton with image and localized
 * tooltip, hooks its Click to an edit action and appends it to a flow panel. ShowMenu and HideMenu
 * place and toggle the strip over its parent. Each built-in action finds its target the same way:
 * the parent is cast to TreeDesignerControl, its GetParent() result supplies a SelectedControl,
 * and the TreeDesignerControl two levels above that selection in the control tree receives the
 * edit.
 */
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using LanbeVo;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    public class TreeDesignerMenuControl : UserControl
    {
        private IContainer components;
        private FlowLayoutPanel buttonPanel;

        /// <summary>
        /// Pairs a button type with the control shown for it; AddButton fills ButtonControl for
        /// every type except Custom, where the caller must supply it.
        /// </summary>
        public sealed class TreeDesignerButton
        {
            public IconButton ButtonControl;
            public TreeDesignerButtonType ButtonType;
        }

        /// <summary>
        /// Byte-backed; AddButton picks image, tooltip and click action from this value.
        /// </summary>
        public enum TreeDesignerButtonType : byte
        {
            AddHorizontal = 0,
            AddVertical,
            Delete,
            MoveUp,
            MoveDown,
            MoveLeft,
            MoveRight,
            Custom
        }

        #region Constructor

        /// <summary>
        /// Parent is set first so ShowMenu can convert coordinates against it, and adding this
        /// control to the container ties its disposal to the container's.
        /// </summary>
        public TreeDesignerMenuControl(Control parent, IContainer container)
        {
            Parent = parent;
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Shows the TreeDesignerMenuControl
        /// </summary>
        /// <param name="location">Where the menu should be placed</param>
        public void ShowMenu(Point location)
        {
            // location is treated as a screen point and converted to the parent's client
            // coordinates; without a parent the call does nothing and visibility is left
            // unchanged.
            if (Parent != null)
            {
                Location = Parent.PointToClient(location);
                // Brought to the front so other child controls of the parent do not cover the
                // menu.
                BringToFront();
                Visible = true;
            }
        }

        /// <summary>
        /// Hides the TreeDesignerMenuControl
        /// </summary>
        public void HideMenu()
        {
            Visible = false;
        }

        /// <summary>
        /// Adds a TreeDesignerButton to this TreeDesignerMenuControl
        /// </summary>
        /// <param name="button">The button to add</param>
        public void AddButton(TreeDesignerButton button)
        {
            // For every type but Custom, the control built here replaces whatever the caller put
            // into ButtonControl.
            switch (button.ButtonType)
            {
                case TreeDesignerButtonType.MoveUp:
                case TreeDesignerButtonType.MoveDown:
                case TreeDesignerButtonType.MoveLeft:
                case TreeDesignerButtonType.MoveRight:
                    // All four move types share one image choice and one click wiring; only the
                    // tooltip key differs, with left and right labelled as level changes.
                    Image image = button.ButtonType == TreeDesignerButtonType.MoveUp ? Images16.ArrangeUp.Image :
                                  button.ButtonType == TreeDesignerButtonType.MoveDown ? Images16.ArrangeDown.Image :
                                  button.ButtonType == TreeDesignerButtonType.MoveLeft ? Images16.ArrangeLeft.Image :
                                  Images16.ArrangeRight.Image;
                    switch (button.ButtonType)
                    {
                        case TreeDesignerButtonType.MoveUp:
                            button.ButtonControl = new IconButton { Image = image, ToolTip = ResourceStrings.Get("TreeDesignerMenuControl.MoveUp") };
                            break;
                        case TreeDesignerButtonType.MoveDown:
                            button.ButtonControl = new IconButton { Image = image, ToolTip = ResourceStrings.Get("TreeDesignerMenuControl.MoveDown") };
                            break;
                        case TreeDesignerButtonType.MoveLeft:
                            button.ButtonControl = new IconButton { Image = image, ToolTip = ResourceStrings.Get("TreeDesignerMenuControl.LevelUp") };
                            break;
                        case TreeDesignerButtonType.MoveRight:
                            button.ButtonControl = new IconButton { Image = image, ToolTip = ResourceStrings.Get("TreeDesignerMenuControl.LevelDown") };
                            break;
                    }
                    // Exactly one flag is true, matching the type; note the parameter order is up,
                    // left, down, right, so MoveLeft calls MoveControl(false, true, false, false).
                    button.ButtonControl.Click +=
                        (sender, args) =>
                        MoveControl(button.ButtonType == TreeDesignerButtonType.MoveUp, button.ButtonType == TreeDesignerButtonType.MoveLeft,
                                    button.ButtonType == TreeDesignerButtonType.MoveDown, button.ButtonType == TreeDesignerButtonType.MoveRight);
                    break;

                case TreeDesignerButtonType.AddVertical:
                    button.ButtonControl = new IconButton { Image = Images16.ScAddRow.Image, ToolTip = ResourceStrings.Get("TreeDesignerMenuControl.NewEntry") };
                    button.ButtonControl.Click +=
                        (sender, args) => AddVerticalButton();
                    break;

                case TreeDesignerButtonType.AddHorizontal:
                    button.ButtonControl = new IconButton { Image = Images16.ScSplitRow.Image, ToolTip = ResourceStrings.Get("TreeDesignerMenuControl.NewSubEntry") };
                    button.ButtonControl.Click +=
                        (sender, args) =>
                        {
                            // The control that receives the sub entry; nothing happens when it has
                            // no selection.
                            var selected = (((TreeDesignerControl)Parent).GetParent()).SelectedControl;
                            if (selected == null)
                                return;

                            // The sub-tree is indented 20 pixels beyond the selected control's
                            // left padding, e.g. 40 when that padding is 20, so each nesting level
                            // sits further right.
                            var subTree = new TreeDesignerControl
                                              {
                                                  Padding =
                                                      new Padding
                                                          (selected.Padding.Left + 20, 0, 0, 0)
                                              };
                            // The new sub-tree starts with a single empty selection value.
                            var selectionValue = new TreeDesignerSelectionValue();
                            subTree.AddRow(selectionValue, null);
                            // Inserted at the row after the selected control's current row, before
                            // that selected control is removed below.
                            selected.AddRow(subTree, selected.SelectedControl.Row + 1);
                            // The new value receives the main designer before it is selected.
                            selectionValue.MainDesignerControl = selected.MainDesignerControl;
                            selectionValue.Selected = true;

                            selected.RemoveControl(selected.SelectedControl);

                            // Scrolls the main designer so the new entry's menu is visible.
                            selected.MainDesignerControl.ScrollControlIntoView(selectionValue.MenuControl);
                        };
                    break;

                case TreeDesignerButtonType.Delete:
                    button.ButtonControl = new IconButton { Image = Images16.Cancel.Image, ToolTip = ResourceStrings.Get("TreeDesignerMenuControl.Delete") };
                    button.ButtonControl.Click +=
                        (sender, args) =>
                        {
                            // Deletion is skipped when no target is found, the target has no
                            // selection, or the selection is the only child of the main designer,
                            // so this button cannot remove the last remaining top-level entry.
                            var underer = ((TreeDesignerControl)Parent).GetParent().SelectedControl.Parent.Parent as TreeDesignerControl;
                            if (underer == null || underer.SelectedControl == null ||
                                    (underer.MainDesignerControl.Childs.Length == 1 && underer.SelectedControl == underer.MainDesignerControl.Childs[0]))
                                return;
                            var selected = underer.SelectedControl;
                            selected.Selected = false;
                            underer.RemoveControl(selected);
                        };
                    break;
                // Custom keeps the caller's own ButtonControl and wires no click action.
                case TreeDesignerButtonType.Custom:
                    break;
            }
            buttonPanel.Controls.Add(button.ButtonControl);
        }

        /// <summary>
        /// Inserts a new selection value as a sibling row just after the target's current
        /// selection, selects it and scrolls it into view; the new row's right padding is zeroed
        /// while left, top and bottom keep their defaults.
        /// </summary>
        public void AddVerticalButton()
        {
            var underer = ((TreeDesignerControl)Parent).GetParent().SelectedControl.Parent.Parent as TreeDesignerControl;
            if (underer == null)
                return;
            var sub = new TreeDesignerSelectionValue();
            sub.Padding = new Padding(sub.Padding.Left, sub.Padding.Top, 0, sub.Padding.Bottom);
            underer.AddRow(sub, underer.SelectedControl.Row + 1);
            sub.Selected = true;
            sub.MainDesignerControl = underer.MainDesignerControl;
            underer.MainDesignerControl.ScrollControlIntoView(sub.MenuControl);
        }

        /// <summary>
        /// Resolves the same target as the other actions and forwards the direction flags to its
        /// selected control, which performs the move.
        /// </summary>
        private void MoveControl(bool up, bool left, bool down, bool right)
        {
            var underer = ((TreeDesignerControl)Parent).GetParent().SelectedControl.Parent.Parent as TreeDesignerControl;
            if (underer == null)
                return;
            underer.SelectedControl.MoveControl(up, left, down, right);
        }

        #endregion

        #region Standard-Code

        /// <summary>
        /// Releases the components container when managed resources are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both the panel and this control grow and shrink with their content, so the menu's size
        /// follows the buttons added to the panel.
        /// </summary>
        private void InitializeComponent()
        {
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.AutoSize = true;
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPanel.BackColor = System.Drawing.Color.Gray;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(0, 0);
            this.buttonPanel.TabIndex = 0;
            // 
            // TreeDesignerMenuControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.buttonPanel);
            this.Name = "TreeDesignerMenuControl";
            this.Size = new System.Drawing.Size(1, 1);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
