/*
 * Paints a horizontal progress bar with the visual-style renderer, filling a share of the client
 * width that matches Value's position between Minimum and Maximum. Without visual styles, the
 * standard ProgressBar drawing is used.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities.Controls {
  public class ProgressBarEx : ProgressBar {
    public ProgressBarEx() {
      if (ProgressBarRenderer.IsSupported) {
        // UserPaint sends painting to OnPaint, so it is enabled only when the renderer can draw.
        SetStyle(ControlStyles.UserPaint |
                 ControlStyles.AllPaintingInWmPaint |
                 ControlStyles.OptimizedDoubleBuffer,
                 true);
      }
    }

    protected override void OnPaint(PaintEventArgs e) {
      if (ProgressBarRenderer.IsSupported) {
        ProgressBarRenderer.DrawHorizontalBar(e.Graphics, ClientRectangle);
        int range = Maximum - Minimum;
        // For example, with Minimum 0, Maximum 200, Value 50 and width 101, the fill is
        // floor(50*101/200) = 25. A zero range gives 0 instead of dividing by zero.
        Rectangle rect = new Rectangle {
                                         X = ClientRectangle.X,
                                         Y = ClientRectangle.Y,
                                         Width = range > 0 ? (int)Math.Floor((double)(Value - Minimum) * ClientRectangle.Width / range) : 0,
                                         Height = ClientRectangle.Height
                                       };

        // Shrinks the fill by one pixel on each side so the chunks stay inside the bar's border.
        rect.Inflate(-1, -1);
        ProgressBarRenderer.DrawHorizontalChunks(e.Graphics, rect);
      } else {
        base.OnPaint(e);
      }
    }
  }
}
