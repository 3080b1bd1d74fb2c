/*
 * A small gray toolbar for a stamp action row with two icon buttons: one raises AppendDouble and
 * the other raises Remove. The delete button can be taken out of or put back into the self-sizing
 * panel, so the whole control shrinks or grows with it.
 */
#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using LanbeVo;
using LorvoMex;
using ZALVITRO.Utilities;

#endregion Using Directives

namespace Torvivia.WindowsClient
{
	public sealed class StampActionsRowMenuControl : UserControl
	{
		#region События

		/// <summary>
		/// Срабатывает при нажатии кнопки "Добавить дубликат действия в панели"
		/// </summary>
		public event EventHandler AppendDouble;

		/// <summary>
		/// Срабатывает при нажатии кнопки "Удалить"
		/// </summary>
		public event EventHandler Remove;

		#endregion

		#region Свойства

		public bool RemoveButtonVisible
		{
			set
			{
				// Checking current membership first keeps the button from being added twice or
				// removed when absent; with GrowAndShrink auto-size, removing it shrinks the panel
				// and the control.
				if (value != menuPanel.Controls.Contains(deleteButton))
				{
					if (value)
						menuPanel.Controls.Add(deleteButton);
					else 
						menuPanel.Controls.Remove(deleteButton);
				}
			}
		}

		#endregion

		#region Инициализация

		public StampActionsRowMenuControl(IContainer container)
		{
			container.Add(this);

			InitializeComponent();

			// Handlers are attached after InitializeComponent because the buttons exist only from
			// then; each click is forwarded with the button as sender.
			appendDouble.Click += (s, e) => AppendDouble.InvokeEvent(s, e);
			deleteButton.Click += (s, e) => Remove.InvokeEvent(s, e);

			toolTip.SetToolTip(appendDouble, ResourceStrings.Get("MenuItem.StampActionRow.AppendDouble"));
			toolTip.SetToolTip(deleteButton, ResourceStrings.Get("MenuItem.StampActionRow.Remove"));
		}

		/// <summary>
		/// At load, the Images16 icons replace the DefaultImage16 ones assigned in
		/// InitializeComponent.
		/// </summary>
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);

			// иконки кнопок
			appendDouble.Image = Images16.AddTwoCol.Image;
			deleteButton.Image = Images16.Cancel.Image;
		}

		#endregion

		#region Поля

		private IContainer components;

		#endregion Поля

		#region Инициализация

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
			components = new Container();
			toolTip = new ToolTip(components);
			menuPanel = new FlowLayoutPanel();
			appendDouble = new IconButton();
			deleteButton = new IconButton();
			menuPanel.SuspendLayout();
			SuspendLayout();

			//---------------------------------------
			// toolTip
			//---------------------------------------
			toolTip.AutoPopDelay = 5000;
			toolTip.InitialDelay = 500;
			toolTip.ReshowDelay = 500;
			toolTip.ShowAlways = true;

			//---------------------------------------
			// menuPanel
			//---------------------------------------
			menuPanel.AutoSize = true;
			menuPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			menuPanel.BackColor = Color.Gray;
			menuPanel.Controls.Add(appendDouble);
			menuPanel.Controls.Add(deleteButton);
			menuPanel.Location = new Point(0, 0);
			menuPanel.Margin = new Padding(0, 0, 1, 1);
			menuPanel.Name = "menuPanel";
			menuPanel.Size = new Size(56, 28);
			menuPanel.TabIndex = 0;

			//---------------------------------------
			// appendDouble
			//---------------------------------------
			appendDouble.Image = DefaultImage16.AddTwoCol;
			appendDouble.Location = new Point(2, 2);
			appendDouble.Name = "appendDouble";
			appendDouble.TabIndex = 1;
			appendDouble.UseVisualStyleBackColor = true;

			//---------------------------------------
			// deleteButton
			//---------------------------------------
			deleteButton.Image = DefaultImage16.Cancel;
			deleteButton.Location = new Point(30, 2);
			deleteButton.Name = "deleteButton";
			deleteButton.TabIndex = 2;
			deleteButton.UseVisualStyleBackColor = true;

			// 
			// StampActionsRowMenuControl
			// 
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			AutoSize = true;
			AutoSizeMode = AutoSizeMode.GrowAndShrink;
			BackColor = Color.Transparent;
			Controls.Add(menuPanel);
			Margin = new Padding(0);
			Name = "StampActionsRowMenuControl";
			Size = new Size(57, 29);
			menuPanel.ResumeLayout(false);
			menuPanel.PerformLayout();
			ResumeLayout(false);
			PerformLayout();
		}
		private ToolTip toolTip;
		private FlowLayoutPanel menuPanel;
		private IconButton appendDouble;
		private IconButton deleteButton;
		#endregion Инициализация
	}
}
