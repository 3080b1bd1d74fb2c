/*
 * A toolbar for a stamp row: five icon buttons in an auto-sizing flow panel, whose clicks are
 * raised again as this control's own events, so the owner can handle append, remove and reorder
 * without reaching the buttons. The constructor adds the control to the given container, builds
 * the children, then wires the clicks and tooltips. Loading swaps in the images, and the remove
 * button can be taken out of the panel or put back.
 */
namespace Torvivia.WindowsClient
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;

	using ZALVITRO.Utilities;
	using Resources = LorvoMex;

	public sealed class StampRowMenuControl : UserControl
	{
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip;

		private FlowLayoutPanel menuPanel;
		private LanbeVo.IconButton appendSingle;
		private LanbeVo.IconButton appendDouble;
		private LanbeVo.IconButton deleteButton;
		private LanbeVo.IconButton moveUpButton;
		private LanbeVo.IconButton moveDownButton;

		public event EventHandler AppendSingle;
		public event EventHandler AppendDouble;
		public event EventHandler Remove;
		public event EventHandler MoveDown;
		public event EventHandler MoveUp;

		public StampRowMenuControl(IContainer container)
		{
			container.Add(this);
			// The button and tooltip fields stay null until this runs, so the wiring below must
			// come after it.
			InitializeComponent();

			// The sender passed on is the clicked button, not this control.
			this.appendSingle.Click += (s, e) => AppendSingle.InvokeEvent(s, e);
			this.appendDouble.Click += (s, e) => AppendDouble.InvokeEvent(s, e);
			this.deleteButton.Click += (s, e) => Remove.InvokeEvent(s, e);
			this.moveDownButton.Click += (s, e) => MoveDown.InvokeEvent(s, e);
			this.moveUpButton.Click += (s, e) => MoveUp.InvokeEvent(s, e);

			this.toolTip.SetToolTip(this.appendSingle, Resources.ResourceStrings.Get("MenuItem.VisualStampRow.AppendSingle"));
			this.toolTip.SetToolTip(this.appendDouble, Resources.ResourceStrings.Get("MenuItem.VisualStampRow.AppendDouble"));
			this.toolTip.SetToolTip(this.deleteButton, Resources.ResourceStrings.Get("MenuItem.VisualStampRow.Remove"));
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// These replace the images set during construction for three buttons; the move buttons
			// keep theirs.
			this.appendSingle.Image = Images16.AddOneCol.Image;
			this.appendDouble.Image = Images16.AddTwoCol.Image;
			this.deleteButton.Image = Images16.Cancel.Image;
		}

		public bool RemoveButtonVisible
		{
			set
			{
				// This only acts when the wanted state differs from the panel's current contents,
				// so the button is never added twice. Adding it back puts it last, where it
				// started. The panel grows and shrinks with its contents, so its width follows.
				if (value != this.menuPanel.Controls.Contains(this.deleteButton))
				{
					if (value)
						this.menuPanel.Controls.Add(this.deleteButton);
					else
						this.menuPanel.Controls.Remove(this.deleteButton);
				}
			}
		}

		#region Dispose()

		/// <summary>
		/// Освобождение используемых ресурсов.
		/// </summary>
		/// <param name="disposing">
		/// Признак, означающий, что следует освободить как управляемые, так и не управляемые ресурсы; 
		/// <see langword="false"/> — освобождать только не управляемые ресурсы.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// The container owns the tooltip, so disposing it frees the tooltip as well.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		/// <summary>
		/// Обязательный метод для поддержки конструктора - не изменяйте
		/// содержимое данного метода при помощи редактора кода.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.menuPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.appendSingle = new LanbeVo.IconButton();
			this.appendDouble = new LanbeVo.IconButton();
			this.deleteButton = new LanbeVo.IconButton();
			this.moveUpButton = new LanbeVo.IconButton();
			this.moveDownButton = new LanbeVo.IconButton();
			this.menuPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// toolTip
			// 
			this.toolTip.AutoPopDelay = 5000;
			this.toolTip.InitialDelay = 500;
			this.toolTip.ReshowDelay = 500;
			this.toolTip.ShowAlways = true;
			// 
			// menuPanel
			// 
			this.menuPanel.AutoSize = true;
			this.menuPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.menuPanel.BackColor = System.Drawing.Color.Gray;
			this.menuPanel.Controls.Add(this.appendSingle);
			this.menuPanel.Controls.Add(this.appendDouble);
			this.menuPanel.Controls.Add(this.moveUpButton);
			this.menuPanel.Controls.Add(this.moveDownButton);
			this.menuPanel.Controls.Add(this.deleteButton);
			this.menuPanel.Location = new System.Drawing.Point(0, 0);
			this.menuPanel.Margin = new System.Windows.Forms.Padding(0, 0, 1, 1);
			this.menuPanel.Name = "menuPanel";
			this.menuPanel.Size = new System.Drawing.Size(140, 28);
			this.menuPanel.TabIndex = 0;
			// 
			// appendSingle
			// 
			this.appendSingle.Image = ((System.Drawing.Image)(DefaultImage16.AddOneCol));
			this.appendSingle.Location = new System.Drawing.Point(2, 2);
			this.appendSingle.Name = "appendSingle";
			this.appendSingle.TabIndex = 0;
			this.appendSingle.UseVisualStyleBackColor = true;
			// 
			// appendDouble
			// 
			this.appendDouble.Image = ((System.Drawing.Image)(DefaultImage16.AddTwoCol));
			this.appendDouble.Location = new System.Drawing.Point(30, 2);
			this.appendDouble.Name = "appendDouble";
			this.appendDouble.TabIndex = 1;
			this.appendDouble.UseVisualStyleBackColor = true;
			// 
			// deleteButton
			// 
			this.deleteButton.Image = ((System.Drawing.Image)(DefaultImage16.Cancel));
			this.deleteButton.Location = new System.Drawing.Point(114, 2);
			this.deleteButton.Name = "deleteButton";
			this.deleteButton.TabIndex = 4;
			this.deleteButton.UseVisualStyleBackColor = true;
			// 
			// moveUpButton
			// 
			this.moveUpButton.Image = ((System.Drawing.Image)(DefaultImage16.ArrangeUp));
			this.moveUpButton.Location = new System.Drawing.Point(58, 2);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.TabIndex = 2;
			this.moveUpButton.UseVisualStyleBackColor = true;
			// 
			// moveDownButton
			// 
			this.moveDownButton.Image = ((System.Drawing.Image)(DefaultImage16.ArrangeDown));
			this.moveDownButton.Location = new System.Drawing.Point(86, 2);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.TabIndex = 3;
			this.moveDownButton.UseVisualStyleBackColor = true;
			// 
			// StampRowMenuControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.menuPanel);
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "StampRowMenuControl";
			this.Size = new System.Drawing.Size(141, 29);
			this.menuPanel.ResumeLayout(false);
			this.menuPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
