using System;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.Annotations;

namespace LanbeVo
{
	/// <summary>
	/// Date picker that can show the red focus border of the other highlighting fields.
	/// </summary>
	[PublicAPI]
	public class HighlightingDateTimePicker : DateTimePicker, IHighlightable
	{
		private const int WM_PAINT = 0xF;
		private bool _showRedBorder;

		public bool ShowHighlightBorder { get; set; }

		public bool ExternalFocusControl { get; set; }

		public void SetShowHighlightBorder(bool value)
		{
			_showRedBorder = value;
			Invalidate();
		}

		protected override void OnGotFocus(EventArgs e)
		{
			base.OnGotFocus(e);
			// With ExternalFocusControl set, the owner drives the border.
			if (ShowHighlightBorder && !ExternalFocusControl)
				SetShowHighlightBorder(true);
		}

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);
			if (ShowHighlightBorder && !ExternalFocusControl)
				SetShowHighlightBorder(false);
		}

		protected override void WndProc(ref Message m)
		{
			// The border is drawn over what the base control painted.
			base.WndProc(ref m);
			if (m.Msg != WM_PAINT || !_showRedBorder)
				return;
			using (var g = Graphics.FromHwnd(Handle))
				ControlPaint.DrawBorder(g, ClientRectangle, Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2, ButtonBorderStyle.Solid,
					Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2, ButtonBorderStyle.Solid);
		}
	}
}
