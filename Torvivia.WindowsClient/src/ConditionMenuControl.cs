/*
 * A small floating WinForms menu for one condition: five icon buttons in an auto-sizing flow panel
 * re-raise their clicks as Append, Expand (carrying And, Or or Nor) or Remove events. The host
 * positions and reveals it with ShowAtPosition, hides it with HideMenu, and picks which expand
 * buttons appear with ShowSplitButtons. Designer images are replaced when the control loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using LorvoMex;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public sealed class ConditionMenuControl : UserControl
    {
        #region Fields

        private System.ComponentModel.IContainer components;
        private FlowLayoutPanel conditionMenuPanel;
        private IconButton btnAppend;
        private IconButton btnExpandAnd;
        private IconButton btnRemove;
        private ToolTip toolTip;
        private IconButton btnExpandOr;
        private IconButton btnExpandNor;

        #endregion

        #region Events

        public event EventHandler Append;

        public event EventHandler<ExpandConditionEventArgs> Expand;

        public event EventHandler Remove;

        #endregion

        #region Constructors


        /// <summary>
        /// Default constructor
        /// </summary>
        public ConditionMenuControl()
        {
            InitializeComponent();

            // The sender passed on is the clicked button, not this control.
            btnAppend.Click += (s, e) => Append.InvokeEvent(s, e);
            btnExpandAnd.Click += (s, e) => Expand.InvokeEvent(s, ExpandConditionEventArgs.And);
            btnExpandOr.Click += (s, e) => Expand.InvokeEvent(s, ExpandConditionEventArgs.Or);
            btnExpandNor.Click += (s, e) => Expand.InvokeEvent(s, ExpandConditionEventArgs.Nor);
            btnRemove.Click += (s, e) => Remove.InvokeEvent(s, e);

            toolTip.SetToolTip(btnAppend, ResourceStrings.Get("MenuItem.Condition.Append"));
            toolTip.SetToolTip(btnExpandAnd, ResourceStrings.Get("MenuItem.Condition.Expand"));
            toolTip.SetToolTip(btnRemove, ResourceStrings.Get("MenuItem.Condition.Remove"));
        }

        #endregion

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // These images overwrite the DefaultImage16 ones set in InitializeComponent, so the
            // on-load set is what the user sees.
            btnAppend.Image = Images16.ScAddRow.Image;
            btnExpandAnd.Image = Images16.AddAnd.Image;
            btnExpandOr.Image = Images16.AddOr.Image;
            btnExpandNor.Image = Images16.AddNor.Image;
            btnRemove.Image = Images16.Cancel.Image;
        }

        #region Public Methods

        /// <summary>
        /// A hidden button takes no slot in the FlowLayoutPanel, so the auto-sizing panel shrinks
        /// to the visible buttons.
        /// </summary>
        public void ShowSplitButtons(bool and, bool or, bool nor)
        {
            btnExpandAnd.Visible =and;
            btnExpandOr.Visible = or;
            btnExpandNor.Visible =nor;
        }

        public void ShowAtPosition(Point location)
        {
            // Location is in the parent's coordinates; bringing to front keeps the menu above
            // sibling controls it overlaps.
            Location = location;
            conditionMenuPanel.Visible = true;
            BringToFront();
        }

        public void HideMenu()
        {
            // Only the inner panel is hidden; the control itself stays visible but is sent behind
            // its siblings.
            conditionMenuPanel.Visible = false;
            SendToBack();
        }

        #endregion

        #region Component Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            conditionMenuPanel = new FlowLayoutPanel();
            btnAppend = new IconButton();
            btnExpandAnd = new IconButton();
            btnRemove = new IconButton();
            toolTip = new ToolTip(components);
            btnExpandOr = new IconButton();
            btnExpandNor = new IconButton();
            conditionMenuPanel.SuspendLayout();
            SuspendLayout();
            // 
            // conditionMenuPanel
            // 
            conditionMenuPanel.AutoSize = true;
            conditionMenuPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            conditionMenuPanel.Controls.Add(btnAppend);
            conditionMenuPanel.Controls.Add(btnExpandAnd);
            conditionMenuPanel.Controls.Add(btnExpandOr);
            conditionMenuPanel.Controls.Add(btnExpandNor);
            conditionMenuPanel.Controls.Add(btnRemove);
            conditionMenuPanel.Location = new Point(0, 0);
            conditionMenuPanel.Margin = new Padding(0, 0, 1, 1);
            conditionMenuPanel.Name = "conditionMenuPanel";
            conditionMenuPanel.Size = new Size(140, 28);
            conditionMenuPanel.TabIndex = 1;
            conditionMenuPanel.Visible = false;
            // 
            // btnAppend
            // 
            btnAppend.Image = DefaultImage16.ScAddRow;
            btnAppend.Location = new Point(2, 2);
            btnAppend.Name = "btnAppend";
            btnAppend.TabIndex = 0;
            // 
            // btnExpandAnd
            // 
            btnExpandAnd.Image = DefaultImage16.AddAnd;
            btnExpandAnd.Location = new Point(30, 2);
            btnExpandAnd.Name = "btnExpandAnd";
            btnExpandAnd.TabIndex = 1;
            // 
            // btnRemove
            // 
            btnRemove.Image = DefaultImage16.Cancel;
            btnRemove.Location = new Point(114, 2);
            btnRemove.Name = "btnRemove";
            btnRemove.TabIndex = 4;
            // 
            // toolTip
            // 
            toolTip.AutoPopDelay = 5000;
            toolTip.InitialDelay = 500;
            toolTip.ReshowDelay = 500;
            toolTip.ShowAlways = true;
            // 
            // btnExpandOr
            // 
            btnExpandOr.Image = DefaultImage16.AddOr;
            btnExpandOr.Location = new Point(58, 2);
            btnExpandOr.Name = "btnExpandOr";
            btnExpandOr.TabIndex = 2;
            btnExpandOr.UseVisualStyleBackColor = true;
            // 
            // btnExpandNor
            // 
            btnExpandNor.Image = DefaultImage16.AddNor;
            btnExpandNor.Location = new Point(86, 2);
            btnExpandNor.Name = "btnExpandNor";
            btnExpandNor.TabIndex = 3;
            btnExpandNor.UseVisualStyleBackColor = true;
            // 
            // ConditionMenuControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = Color.Gray;
            Controls.Add(conditionMenuPanel);
            Margin = new Padding(0);
            Name = "ConditionMenuControl";
            Size = new Size(141, 29);
            conditionMenuPanel.ResumeLayout(false);
            conditionMenuPanel.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
