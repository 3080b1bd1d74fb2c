/*
 * Modal dialog that lets the user pick one row from a read-only grid and hands back the object
 * attached to that row. Callers fill the grid through AddRow, which adds columns on demand and
 * stores a tag on each row, before the dialog is shown. The OK button, a double-click on a cell or
 * the Enter key all go through AcceptData, which copies the selected row's tag into SelectedTag
 * and closes the dialog with OK. Cancel closes it through the button's DialogResult and leaves
 * SelectedTag untouched.
 */
using System.ComponentModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.Utilities;
using Resources = LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Dialog für den Benutzer zur Auswahl von Einträgen
    /// </summary>
    public class SelectionDialog : TorviviaClientForm
    {
        private IContainer           components;
        private TorviviaButton          cancelButton;
        private TorviviaButton          okButton;
        private DataGridView         dataGridView;

        /// <summary>
        /// Tag der vom Nutzer ausgewählten Zeile
        /// </summary>
        public object SelectedTag { get; private set; }

        /// <summary>
        /// Ctor
        /// </summary>
        public SelectionDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setzt den Titel des Dialoges
        /// </summary>
        public void SetWindowTitle(string title)
        {
            Text = title;
        }

        /// <summary>
        /// Fügt eine Zeile mit den entsprechenden Spalten hinzu. Die Anzahl der Spalten wird durch headerTexts vorgegeben.
        /// </summary>
        public void AddRow(string[] headerTexts, object[] rowItems, object tag)
        {
            // A row whose value count differs from the header count is dropped without any error.
            if (headerTexts.Length != rowItems.Length)
            {
                return;
            }
            // Columns are only appended, never renamed, so headers of existing columns stay as
            // they are; e.g. a first call with 3 headers adds 3 columns, and a later call with 4
            // adds only the fourth.
            for (var i = dataGridView.ColumnCount; i < headerTexts.Length; i++)
            {
                dataGridView.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = headerTexts[i] });
            }
            var rowIndex = dataGridView.Rows.Add(rowItems);
            // The tag is kept on the grid row itself and is read back by AcceptData.
            dataGridView.Rows[rowIndex].Tag = tag;
        }

        private void OkButtonClick(object sender, EventArgs e)
		{
			AcceptData();
		}

		/// <summary>
		/// Replaces the designer's default images and texts with localized ones.
		/// </summary>
		protected override void SetResources()
		{
		    okButton.Image = Images16.Ok.Image;
		    cancelButton.Image = Images16.Cancel.Image;

			okButton.Text = Resources.ResourceStrings.Get("ButtonText.Ok");
			cancelButton.Text = Resources.ResourceStrings.Get("ButtonText.Cancel");
		}

		private void AcceptData()
		{
            if (dataGridView.SelectedRows.HasValues())
			{
                // MultiSelect is off and FullRowSelect is on, so index 0 is the one selected row.
                var selectedRow = dataGridView.SelectedRows[0];
                if (selectedRow != null)
                {
                    SelectedTag = selectedRow.Tag;
                }
			}
			// OK is set even with no selection, so SelectedTag keeps its earlier value (null if
			// never set).
			DialogResult = DialogResult.OK;
		}

        private void DataGridViewMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // Double-clicks on headers or empty grid space are ignored.
            if (dataGridView.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.Cell)
            {
                return;
            }
            AcceptData();
        }

        private void DataGridViewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                AcceptData();
                // Marking the key handled keeps the grid from also processing Enter itself.
                e.Handled = true;
            }
        }

		#region Vom Designer generiert

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            cancelButton = new TorviviaButton();
            okButton = new TorviviaButton();
            dataGridView = new DataGridView();
            var bottomPanel = new Panel();
            var buttonPanel = new TableLayoutPanel();
			controlsPanel.SuspendLayout();
			bottomPanel.SuspendLayout();
            buttonPanel.SuspendLayout();
            ((ISupportInitialize)(dataGridView)).BeginInit();
			SuspendLayout();
			// 
			// controlsPanel
			// 
            controlsPanel.Controls.Add(dataGridView);
			controlsPanel.Controls.Add(bottomPanel);
			controlsPanel.Size = new Size(490, 265);
			// 
			// bottomPanel
			// 
			bottomPanel.AutoSize = true;
			bottomPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            bottomPanel.Controls.Add(buttonPanel);
			bottomPanel.Dock = DockStyle.Bottom;
            bottomPanel.Location = new Point(0, 205);
			bottomPanel.Name = "bottomPanel";
            bottomPanel.Padding = new Padding(0, 0, 9, 0);
			bottomPanel.Size = new Size(490, 60);
			bottomPanel.TabIndex = 25;
			// 
			// buttonPanel
			// 
			buttonPanel.AutoSize = true;
			buttonPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			buttonPanel.ColumnCount = 3;
			buttonPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			buttonPanel.ColumnStyles.Add(new ColumnStyle());
			buttonPanel.ColumnStyles.Add(new ColumnStyle());
			buttonPanel.Controls.Add(cancelButton, 2, 0);
			buttonPanel.Controls.Add(okButton, 1, 0);
			buttonPanel.Dock = DockStyle.Fill;
			buttonPanel.Location = new Point(0, 0);
			buttonPanel.Name = "buttonPanel";
			buttonPanel.RowCount = 1;
			buttonPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
			buttonPanel.Size = new Size(481, 60);
			buttonPanel.TabIndex = 0;
			// 
			// cancelButton
			// 
            cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Image = DefaultImage16.Cancel;
			cancelButton.Location = new Point(348, 5);
			cancelButton.Name = "cancelButton";
			cancelButton.TabIndex = 13;
            cancelButton.Text = "  Abbre&chen";
			cancelButton.Width = 113;
			// 
			// okButton
			// 
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.DialogResult = DialogResult.OK;
            okButton.Image = DefaultImage16.Ok;
			okButton.Location = new Point(249, 5);
			okButton.Name = "okButton";
			okButton.TabIndex = 14;
			okButton.Text = "  Ok";
			okButton.Width = 74;
			okButton.Click += OkButtonClick;
			// 
			// dataGridView
			// 
			dataGridView.AllowUserToAddRows = false;
			dataGridView.AllowUserToDeleteRows = false;
			dataGridView.AllowUserToResizeRows = false;
			dataGridView.BackgroundColor = Color.White;
			dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridView.Dock = DockStyle.Fill;
			dataGridView.Location = new Point(0, 0);
			dataGridView.MultiSelect = false;
			dataGridView.Name = "dataGridView";
			dataGridView.ReadOnly = true;
			dataGridView.RowHeadersVisible = false;
			dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			dataGridView.Size = new Size(490, 205);
			dataGridView.TabIndex = 26;
			dataGridView.KeyDown += DataGridViewKeyDown;
            dataGridView.MouseDoubleClick += DataGridViewMouseDoubleClick;
			// 
			// SelectionDialog
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			ClientSize = new Size(500, 300);
			MaximizeBox = false;
			MinimumSize = new Size(500, 300);
			Name = "SelectionDialog";
			Text = "SelectionDialog";
			controlsPanel.ResumeLayout(false);
			controlsPanel.PerformLayout();
			bottomPanel.ResumeLayout(false);
			bottomPanel.PerformLayout();
			buttonPanel.ResumeLayout(false);
			buttonPanel.PerformLayout();
            ((ISupportInitialize)(dataGridView)).EndInit();
			ResumeLayout(false);
		}

        #endregion
  }
}
