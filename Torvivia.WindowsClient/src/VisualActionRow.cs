/*
 * A base row for the stamp action designer, sized to the designer's inner width, that hosts a
 * fully anchored panel for subclass controls; clicking the row or that panel marks it selected.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
	public class VisualActionRow : VisualActionRowBase
	{
		#region Инициализация
		protected VisualActionRow(IContainer container, StampActionDesigner stampDesigner)
			: base(stampDesigner)
		{
			container.Add(this);

			InitializeComponent();
			// Width is the designer's width less its horizontal padding, e.g. 500 with 10 + 10
			// padding gives 480; PerformLayout then stretches the anchored panel to match.
			Width = stampDesigner.Width - stampDesigner.Padding.Horizontal;
			PerformLayout();
		}

		private IContainer components;

		protected override void OnClick(EventArgs e)
		{
			Selected = true;
		}

		private void ControlsPanelMouseClick(object sender, MouseEventArgs e)
		{
			Selected = true;
		}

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
			controlsPanel = new Panel();
			toolTip = new ToolTip(components);
			SuspendLayout();

			//---------------------------------------
			// controlsPanel
			//---------------------------------------
			controlsPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			controlsPanel.Location = new Point(3, 0);
			controlsPanel.Name = "controlsPanel";
			controlsPanel.Size = new Size(447, 32);
			controlsPanel.TabIndex = 0;
			controlsPanel.MouseClick += ControlsPanelMouseClick;
			//---------------------------------------
			// VisualActionRow
			//---------------------------------------
			AutoScaleDimensions = new SizeF(6F, 13F);
			AutoScaleMode = AutoScaleMode.Font;
			Controls.Add(controlsPanel);
			Margin = new Padding(0);
			Name = "VisualActionRow";
			Size = new Size(475, 32);
			ResumeLayout(false);
		}
		protected Panel controlsPanel;
		private ToolTip toolTip;
		#endregion Инициализация
	}
}
