/*
 * Shows a floating menu of icon buttons for the import-fields designer. The caller creates the
 * menu with a parent control and a component container, adds buttons one at a time, then shows it
 * at a screen point and hides it again. AddButton builds each button's icon and tooltip from its
 * type and wires a click handler that casts Parent to ImportFieldsDesignerControl and reaches the
 * designer through GetParent. Add inserts a blank XPath row below the selection, Delete removes
 * the selected row, and MoveUp/MoveDown move the selected control.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;

namespace Torvivia.WindowsClient {
    public class ImportFieldsDesignerMenuControl : UserControl {
        #region ImportFieldsDesignerButtons

        /// <summary>
        /// The caller sets only ButtonType; AddButton creates ButtonControl and overwrites any
        /// value already in it.
        /// </summary>
        public sealed class ImportFieldsDesignerButton {
            public IconButton ButtonControl;
            public ImportFieldsDesignerButtonType ButtonType;
        }

        public enum ImportFieldsDesignerButtonType : byte {
            Add, Delete,
            MoveUp, MoveDown
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel buttonPanel;

        #region constructor
        /// <summary>
        /// Parent is assigned before layout is built, because ShowMenu and every click handler
        /// depend on it. Adding the control to the container means it is disposed along with that
        /// container.
        /// </summary>
        public ImportFieldsDesignerMenuControl(Control parent, IContainer container) {
            Parent = parent;
            container.Add(this);
            InitializeComponent();
        }
        #endregion

        #region public Methods
        public void ShowMenu(Point location) {
            if (Parent != null) {
                // The incoming point is in screen coordinates, so it is converted to the parent's
                // client space. If there is no parent, the menu is neither moved nor shown.
                Location = Parent.PointToClient(location);
                // Raises the menu above sibling controls so the rows under it do not cover it.
                BringToFront();
                Visible = true;
            }
        }

        public void HideMenu() {
            Visible = false;
        }

        public void AddButton(ImportFieldsDesignerButton button) {
            switch (button.ButtonType) {
                case ImportFieldsDesignerButtonType.MoveUp:
                case ImportFieldsDesignerButtonType.MoveDown:
                    var moveUpImage = button.ButtonType == ImportFieldsDesignerButtonType.MoveUp ? Images16.ArrangeUp.Image : Images16.ArrangeDown.Image;
                    button.ButtonControl = new IconButton {
                        Image = moveUpImage,
                        ToolTip = button.ButtonType == ImportFieldsDesignerButtonType.MoveUp ? ResourceStrings.Get("ImportFieldsDesignerMenu.MoveUp") : ResourceStrings.Get("ImportFieldsDesignerMenu.MoveDown")
                    };
                    var moveUp = button.ButtonControl;
                    moveUp.Click += (sender, args) => {
                        // The designer is taken from the grandparent of the selected control. If
                        // nothing is selected, or the grandparent is some other type, the move is
                        // skipped but the menu still hides.
                        var formulaGenerator = ((ImportFieldsDesignerControl)Parent).GetParent().SelectedControl?.Parent.Parent as ImportFieldsDesignerControl;
                        if (formulaGenerator != null) {
                            // The two flags are exclusive, so exactly one of them is true for
                            // either button type.
                            formulaGenerator.SelectedControl.MoveControl(button.ButtonType == ImportFieldsDesignerButtonType.MoveUp,
                                button.ButtonType == ImportFieldsDesignerButtonType.MoveDown);
                        }
                        HideMenu();
                    };
                    break;

                case ImportFieldsDesignerButtonType.Add:
                    button.ButtonControl = new IconButton {
                        Image = Images16.ScAddRow.Image,
                        ToolTip = ResourceStrings.Get("ImportFieldsDesignerMenu.NewEntry")
                    };
                    var add = button.ButtonControl;
                    add.Click += (sender, args) => {
                        var formulaGenerator = ((ImportFieldsDesignerControl)Parent).GetParent();
                        if (formulaGenerator != null) {
                            var newRow = new ImportFieldsDesignerValue(String.Empty, "xml", FieldImportProcessMode.XPath);
                            // The new row is inserted directly after the selected row. For
                            // example, if row 2 is selected, the new row goes in at position 3.
                            formulaGenerator.AddRow(newRow, formulaGenerator.SelectedControl.Row + 1);
                            // The new row gets this same menu, so selecting it can show these
                            // buttons again.
                            newRow.SetMenuControl(this);
                            newRow.Selected = true;
                        }
                    };
                    break;

                case ImportFieldsDesignerButtonType.Delete:
                    button.ButtonControl = new IconButton {
                        Image = Images16.Cancel.Image,
                        ToolTip = ResourceStrings.Get("ImportFieldsDesignerMenu.Delete")
                    };
                    var removeTable = button.ButtonControl;
                    removeTable.Click += (sender, args) => {
                        var formulaGenerator = ((ImportFieldsDesignerControl)Parent).GetParent().SelectedControl?.Parent.Parent as ImportFieldsDesignerControl;
                        if (formulaGenerator == null || formulaGenerator.SelectedControl == null) {
                            return;
                        }
                        var updateList = formulaGenerator.SelectedControl;
                        // The row is deselected before it is removed from the designer.
                        updateList.Selected = false;
                        formulaGenerator.RemoveControl(updateList);
                        // Keeps the designer from ending up with no rows: if the last row was
                        // deleted, a blank row is created at position 0 and selected.
                        if (formulaGenerator.Childs.Count() <= 0) {
                            var newRow = new ImportFieldsDesignerValue(String.Empty, "xml", FieldImportProcessMode.XPath);
                            formulaGenerator.AddRow(newRow, 0);
                            newRow.SetMenuControl(this);
                            newRow.Selected = true;
                        }
                    };
                    break;
            }

            // Buttons flow into the panel in the order they are added.
            buttonPanel.Controls.Add(button.ButtonControl);
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both the panel and the control use GrowAndShrink, so the 1×1 starting size expands to
        /// fit the buttons.
        /// </summary>
        private void InitializeComponent() {
            this.buttonPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();

            this.buttonPanel.AutoSize = true;
            this.buttonPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(0, 0);
            this.buttonPanel.TabIndex = 0;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Gray;
            this.Controls.Add(this.buttonPanel);
            this.Name = "ImportFieldsDesignerMenuControl";
            this.Size = new System.Drawing.Size(1, 1);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
