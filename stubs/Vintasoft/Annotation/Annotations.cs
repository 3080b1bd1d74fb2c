// Stand-in for the Vintasoft annotation SDK, which can't be had here: the annotation kinds the client
// creates and reads (notes, highlights, lines, embedded images), with the properties it sets.
using System;
using System.Drawing;
using Vintasoft.Imaging;

namespace Vintasoft.Annotation
{
	public class TextAnnotation : AnnotationBase
	{
		public Color BackColor { get; set; } = Color.White;
		public Color ForeColor { get; set; } = Color.Black;
		public Font Font { get; set; } = SystemFonts.DefaultFont;

		public string Text { get; set; }

		internal override void Draw(Graphics g)
		{
			using (var brush = new SolidBrush(BackColor))
				g.FillRectangle(brush, Bounds);
			using (var brush = new SolidBrush(ForeColor))
				g.DrawString(Text ?? "", Font, brush, Bounds);
			base.Draw(g);
		}
	}

	public class HighlightAnnotation : AnnotationBase
	{
		public Color BackColor { get; set; } = Color.Yellow;

		internal override void Draw(Graphics g)
		{
			// A highlight lets the page show through, so an opaque colour is drawn half transparent.
			using (var brush = new SolidBrush(Color.FromArgb(Math.Min((int) BackColor.A, 128), BackColor)))
				g.FillRectangle(brush, Bounds);
			base.Draw(g);
		}
	}

	public sealed class AnnotationOutline
	{
		public Color Color { get; set; } = Color.Black;
		public float Width { get; set; } = 1;
	}

	/// <summary>A line from Location to Location + EndPoint; Size holds the extent of EndPoint.</summary>
	public class LineAnnotation : AnnotationBase
	{
		private PointF _endPoint;

		public AnnotationOutline Outline { get; } = new AnnotationOutline();

		public PointF EndPoint
		{
			get { return _endPoint; }
			set { _endPoint = value; OnChanged(AnnotationChangeAction.Size); }
		}

		internal override RectangleF Bounds
		{
			get
			{
				return RectangleF.FromLTRB(Math.Min(Location.X, Location.X + EndPoint.X), Math.Min(Location.Y, Location.Y + EndPoint.Y),
					Math.Max(Location.X, Location.X + EndPoint.X), Math.Max(Location.Y, Location.Y + EndPoint.Y));
			}
		}

		internal override PointF GripPoint
		{
			get { return new PointF(Location.X + EndPoint.X, Location.Y + EndPoint.Y); }
		}

		internal override void SetBuildPoints(PointF start, PointF end)
		{
			Location = start;
			EndPoint = new PointF(end.X - start.X, end.Y - start.Y);
			Size = new SizeF(Math.Abs(EndPoint.X), Math.Abs(EndPoint.Y));
		}

		internal override void ResizeBy(float dx, float dy)
		{
			SetBuildPoints(Location, new PointF(GripPoint.X + dx, GripPoint.Y + dy));
		}

		internal override void Draw(Graphics g)
		{
			using (var pen = new Pen(Outline.Color, Outline.Width))
				g.DrawLine(pen, Location, GripPoint);
		}
	}

	public class EmbeddedImageAnnotation : AnnotationBase
	{
		public EmbeddedImageAnnotation(VintasoftImage image)
		{
			Image = image;
			Size = new SizeF(image.Width, image.Height);
		}

		public VintasoftImage Image { get; }

		internal override void Draw(Graphics g)
		{
			g.DrawImage(Image.CurrentBitmap, Bounds);
			base.Draw(g);
		}
	}
}
