// Stand-in for the Vintasoft annotation SDK, which can't be had here: only the members the client calls.
// Annotations are plain objects in image pixel coordinates; Location is the centre of the annotation.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Vintasoft.Annotation
{
	public enum AnnotationChangeAction
	{
		Location,
		Size,
		Visible,
		Appearance,
		/// <summary>Raised by a text editor caret; the stand-in has no in-place text editing.</summary>
		ScrollByCaret,
		/// <summary>Raised when temporary drawing data is freed; the stand-in keeps none.</summary>
		DisposeTempData
	}

	public class AnnotationChangedEventArgs : EventArgs
	{
		public AnnotationChangedEventArgs(AnnotationChangeAction action)
		{
			AnnotationChangeAction = action;
		}

		public AnnotationChangeAction AnnotationChangeAction { get; }
	}

	public abstract class AnnotationBase
	{
		private PointF _location;
		private SizeF _size;
		private bool _visible = true;
		private bool _border = true;
		private int _zOrder;

		public Guid Guid { get; } = Guid.NewGuid();

		public PointF Location
		{
			get { return _location; }
			set { _location = value; OnChanged(AnnotationChangeAction.Location); }
		}

		public SizeF Size
		{
			get { return _size; }
			set { _size = value; OnChanged(AnnotationChangeAction.Size); }
		}

		public bool Visible
		{
			get { return _visible; }
			set { _visible = value; OnChanged(AnnotationChangeAction.Visible); }
		}

		public bool Border
		{
			get { return _border; }
			set { _border = value; OnChanged(AnnotationChangeAction.Appearance); }
		}

		public int ZOrder
		{
			get { return _zOrder; }
			set { _zOrder = value; OnChanged(AnnotationChangeAction.Appearance); }
		}

		public bool CanMove { get; set; } = true;
		public bool CanResize { get; set; } = true;
		/// <summary>The stand-in viewer neither mirrors nor rotates annotations; kept as set.</summary>
		public bool CanMirror { get; set; } = true;
		public bool CanRotate { get; set; } = true;
		public string ToolTip { get; set; }
		public ContextMenuStrip ContextMenuStrip { get; set; }

		public event EventHandler<AnnotationChangedEventArgs> Changed;
		/// <summary>Raised while the user drags the annotation in the viewer.</summary>
		public event EventHandler Moving;
		/// <summary>Raised while the user drags the annotation's size grip in the viewer.</summary>
		public event EventHandler Resizing;

		/// <summary>The rectangle the annotation covers, in image pixels.</summary>
		internal virtual RectangleF Bounds
		{
			get { return new RectangleF(Location.X - Size.Width / 2, Location.Y - Size.Height / 2, Size.Width, Size.Height); }
		}

		/// <summary>Sets the geometry while the user drags from start to end to build the annotation.</summary>
		internal virtual void SetBuildPoints(PointF start, PointF end)
		{
			Size = new SizeF(Math.Abs(end.X - start.X), Math.Abs(end.Y - start.Y));
			Location = new PointF((start.X + end.X) / 2, (start.Y + end.Y) / 2);
		}

		/// <summary>Grows the annotation by the drag of its size grip (bottom right), keeping the top left fixed.</summary>
		internal virtual void ResizeBy(float dx, float dy)
		{
			var width = Math.Max(1, Size.Width + dx);
			var height = Math.Max(1, Size.Height + dy);
			Location = new PointF(Location.X + (width - Size.Width) / 2, Location.Y + (height - Size.Height) / 2);
			Size = new SizeF(width, height);
		}

		internal virtual PointF GripPoint
		{
			get { return new PointF(Bounds.Right, Bounds.Bottom); }
		}

		internal void RaiseMoving()
		{
			Moving?.Invoke(this, EventArgs.Empty);
		}

		internal void RaiseResizing()
		{
			Resizing?.Invoke(this, EventArgs.Empty);
		}

		/// <summary>Draws the annotation; the graphics are set up in image pixel coordinates.</summary>
		internal virtual void Draw(Graphics g)
		{
			if (Border)
				using (var pen = new Pen(Color.Black, 1))
					g.DrawRectangle(pen, Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height);
		}

		protected void OnChanged(AnnotationChangeAction action)
		{
			Changed?.Invoke(this, new AnnotationChangedEventArgs(action));
		}
	}
}
