/*
 * Lists every deferred import item as one HandleDeferReasonControl in a single-column table,
 * placed in an auto-scrolling panel under a heading image and label. The table height is always
 * set to the sum of its rows' heights. It is recomputed whenever a row changes size, for example
 * when its file list is expanded, so the scrolling panel sees the real content height. The table
 * width follows the panel, and the anchored rows stretch with it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using JetBrains.ReSharper.Annotations;
using LorvoMex;

// ReSharper disable once CheckNamespace

namespace Torvivia.WindowsClient
{
    [UsedImplicitly]
    public sealed class HandleDefferedImportControl : UserControl
    {
        /// <summary>
        /// The same row controls held by the table; kept so heights can be summed and handlers
        /// removed on dispose.
        /// </summary>
        private readonly List<Control> _subControls = new List<Control>();
        private readonly TableLayoutPanel _table;

        private IContainer components;
        private Panel mainPanel;
        private PictureBox pictureBox;
        private SolidLabel label;

        [UsedImplicitly]
        private HandleDefferedImportControl()
        {
            InitializeComponent();
        }

        public HandleDefferedImportControl([NotNull] DefferedImportItem[] importItems)
            : this()
        {
            // Null and empty arrays are rejected before the table is built.
            if (importItems == null) throw new ArgumentNullException("importItems");

            if(importItems.Length <= 0)
            {
                throw new ArgumentException("importItems may not be empty");
            }

            _table = new TableLayoutPanel
                     {
                         ColumnCount = 1,
                         RowCount = importItems.Length,
                         Width = Width,
                         Location = Point.Empty,
                         Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                         Padding = Padding.Empty,
                         Margin = Padding.Empty
                     };

            // Any default styles are removed so the table has exactly one full-width column and
            // one style per row.
            _table.RowStyles.Clear();
            _table.ColumnStyles.Clear();

            _table.ColumnStyles.Add(
                new ColumnStyle(SizeType.Percent, 100)
                );

            int row = 0;

            foreach (DefferedImportItem importItem in importItems)
            {
                // AutoSize rows take each control's own height, which changes when a row expands.
                _table.RowStyles.Add(
                    new RowStyle(SizeType.AutoSize)
                    );

                var control = new HandleDeferReasonControl(importItem)
                              {
                                  Width = Width,
                                  Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right,
                                  Margin = Padding.Empty
                              };

                _subControls.Add(control);

                control.SizeChanged += SubControlOnSizeChanged;

                // row++ places item n in row n; for three items the rows are 0, 1 and 2.
                _table.Controls.Add(control, 0, row++);
            }

            // Example: two collapsed rows of 24 give 48; expanding one with a 72-pixel file panel
            // makes 120 after SubControlOnSizeChanged.
            _table.Height = _subControls.Sum(c => c.Height);

            mainPanel.Controls.Add(_table);
            Controls.Add(mainPanel);
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Replaces the designer's image and fixed label text with the resource-based ones once
            // the control loads.
            pictureBox.Image = CommonImage.CompVersionLeft.Image;
            label.Text = ResourceStrings.Get("HandleDefferedImportDialog.SelectActionLabel");
        }

        private void SubControlOnSizeChanged(object sender, EventArgs e)
        {
            _table.Height = _subControls.Sum(c => c.Height);
        }

        private void MainPanelSizeChanged(object sender, EventArgs e)
        {
            // Keeps the table as wide as the scrolling panel so the anchored rows stretch with it.
            // The auto scaling at the end of InitializeComponent may resize the panel before the
            // constructor made the table.
            if (_table != null)
                _table.Width = mainPanel.Width;
        }

        protected override void Dispose(bool disposing)
        {
            // Removes the height handlers before the rows are released.
            _subControls.ForEach(ctrl => ctrl.SizeChanged -= SubControlOnSizeChanged);
            _subControls.Clear();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            mainPanel = new Panel();
            label = new SolidLabel();
            pictureBox = new PictureBox();
            ((ISupportInitialize)pictureBox).BeginInit();
            SuspendLayout();
            // 
            // mainPanel
            // 
            mainPanel.AutoScroll = true;
            mainPanel.Dock = DockStyle.Fill;
            mainPanel.Location = new Point(0, 20);
            mainPanel.Margin = new Padding(0);
            mainPanel.Name = "mainPanel";
            mainPanel.Size = new Size(480, 44);
            mainPanel.TabIndex = 0;
            mainPanel.SizeChanged += MainPanelSizeChanged;
            // 
            // label
            // 
            label.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            label.Font = new Font("Tahoma", 8.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label.Location = new Point(40, 0);
            label.Name = "label";
            label.Size = new Size(440, 16);
            label.TabIndex = 1;
            label.Text = "Wählen Sie hier Ihre gewünschte Aktion aus";
            // 
            // pictureBox
            // 
            pictureBox.Image = DefaultCommonImage.CompVersionLeft;
            pictureBox.Location = new Point(-8, 0);
            pictureBox.Name = "pictureBox";
            pictureBox.Size = new Size(48, 16);
            pictureBox.TabIndex = 0;
            pictureBox.TabStop = false;
            // 
            // HandleDefferedImportControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pictureBox);
            Controls.Add(label);
            Controls.Add(mainPanel);
            MinimumSize = new Size(72, 24);
            Name = "HandleDefferedImportControl";
            Padding = new Padding(0, 20, 0, 0);
            Size = new Size(480, 64);
            ((ISupportInitialize)pictureBox).EndInit();
            ResumeLayout(false);
        }
    }
}
