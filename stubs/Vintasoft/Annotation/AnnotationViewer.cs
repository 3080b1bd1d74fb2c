// Stand-in for the Vintasoft annotation viewer, which can't be had here: only the members the client calls.
// A WinForms control that draws the current image (fitted or zoomed, scrollable) and its annotations, lets
// the user build, select, move and resize annotations with the mouse, and hands other drags to its visual tool.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Vintasoft.Imaging;
using Vintasoft.Imaging.VisualTools;

namespace Vintasoft.Annotation
{
	public enum SelectionMode
	{
		Single,
		Multiple,
		/// <summary>A click selects an annotation but does not move it.</summary>
		AnnotationSelection,
		AnnotationMovement
	}

	public class AnnotationBuildingEventArgs : EventArgs
	{
		public AnnotationBuildingEventArgs(AnnotationBase annotation)
		{
			Annotation = annotation;
		}

		public AnnotationBase Annotation { get; }
	}

	/// <summary>Colours of the handles for rotating annotations; the stand-in does not rotate annotations.</summary>
	public class RotationAssistant
	{
		public Color BackColor { get; set; }
		public Color SegmentBorderColor { get; set; }
	}

	/// <summary>The annotations of one image of the viewer; the viewer repaints when they change.</summary>
	public sealed class AnnotationCollection : Collection<AnnotationBase>
	{
		private readonly AnnotationViewer _viewer;

		internal AnnotationCollection(AnnotationViewer viewer)
		{
			_viewer = viewer;
		}

		public void AddRange(IEnumerable<AnnotationBase> annotations)
		{
			foreach (var annotation in annotations)
				Add(annotation);
		}

		public AnnotationBase[] ToArray()
		{
			var result = new AnnotationBase[Count];
			CopyTo(result, 0);
			return result;
		}

		protected override void InsertItem(int index, AnnotationBase item)
		{
			base.InsertItem(index, item);
			item.Changed += _viewer.OnAnnotationChanged;
			_viewer.Invalidate();
		}

		protected override void SetItem(int index, AnnotationBase item)
		{
			RemoveItem(index);
			InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			var item = this[index];
			item.Changed -= _viewer.OnAnnotationChanged;
			base.RemoveItem(index);
			_viewer.OnAnnotationRemoved(item);
		}

		protected override void ClearItems()
		{
			while (Count > 0)
				RemoveItem(Count - 1);
		}
	}

	public class AnnotationViewer : ScrollableControl
	{
		private enum Drag
		{
			None,
			Building,
			Move,
			Resize,
			Tool
		}

		private readonly AnnotationCollection _annotations;
		private readonly ToolTip _toolTip = new ToolTip();
		private VintasoftImage _image;
		private ImageSizeMode _sizeMode;
		private float _zoom = 100;
		private AnnotationBase _selected;
		private AnnotationBase _building;
		private Drag _drag;
		private PointF _dragStart;
		private PointF _dragLast;
		private Cursor _cursorBeforeTool;

		public AnnotationViewer()
		{
			_annotations = new AnnotationCollection(this);
			Annotations = new[] {_annotations};
			DoubleBuffered = true;
			ResizeRedraw = true;
			SetStyle(ControlStyles.Selectable, true);
		}

		public event EventHandler<AnnotationBuildingEventArgs> AnnotationBuildingFinished;
		/// <summary>Raised when Ctrl+C is pressed in the viewer.</summary>
		public event KeyEventHandler CopyKeyPressed;

		/// <summary>The annotations of the viewer's images; the viewer holds one image, so there is one collection.</summary>
		public IReadOnlyList<AnnotationCollection> Annotations { get; }

		/// <summary>Setting another image starts it with no annotations.</summary>
		public VintasoftImage Image
		{
			get { return _image; }
			set
			{
				CancelAnnotationBuilding();
				_annotations.Clear();
				_image = value;
				UpdateScrollSize();
			}
		}

		public ImageSizeMode SizeMode
		{
			get { return _sizeMode; }
			set
			{
				// Leaving the fitted view keeps the zoom it showed, so zooming goes on from there.
				if (_sizeMode == ImageSizeMode.FitToClient && value != ImageSizeMode.FitToClient)
					_zoom = Zoom;
				_sizeMode = value;
				UpdateScrollSize();
			}
		}

		/// <summary>The zoom in percent (100 shows one image pixel per screen pixel).</summary>
		public float Zoom
		{
			get { return ImageScale * 100; }
		}

		public ImageViewerState ViewerState
		{
			get { return new ImageViewerState(GetImageRect()); }
		}

		public AnnotationBase SelectedAnnotation
		{
			get { return _selected; }
			set { _selected = value; Invalidate(); }
		}

		public SelectionMode SelectionMode { get; set; }

		public VisualTool VisualTool { get; set; }

		public bool IsAnnotationBuilding
		{
			get { return _building != null; }
		}

		/// <summary>When enabled, building and moving keep the mouse inside AnnotationsBoundingRect.</summary>
		public bool IsAnnotationsBoundingRectEnabled { get; set; }

		public Rectangle AnnotationsBoundingRect { get; set; }

		/// <summary>The stand-in renders on the UI thread; kept as set.</summary>
		public int MaxThreadsForRendering { get; set; } = 1;

		public RotationAssistant RotationAssistant { get; set; }

		/// <summary>Shortcuts of edit commands the stand-in does not offer; kept as set.</summary>
		public Shortcut ShortcutCut { get; set; }
		public Shortcut ShortcutDelete { get; set; }
		public Shortcut ShortcutInsert { get; set; }
		public Shortcut ShortcutSelectAll { get; set; }

		private float ImageScale
		{
			get
			{
				if (_sizeMode != ImageSizeMode.FitToClient)
					return _zoom / 100;
				if (_image == null || ClientSize.Width <= 0 || ClientSize.Height <= 0)
					return 1;
				return Math.Min((float) ClientSize.Width / _image.Width, (float) ClientSize.Height / _image.Height);
			}
		}

		/// <summary>Sets the zoom in percent, keeping the given image point where it is on the screen.</summary>
		public void ChangeZoom(float zoom, Point imagePoint)
		{
			var before = ImageToViewer(imagePoint);
			_zoom = zoom;
			UpdateScrollSize();
			var after = ImageToViewer(imagePoint);
			AutoScrollPosition = new Point(-AutoScrollPosition.X + (int) (after.X - before.X),
				-AutoScrollPosition.Y + (int) (after.Y - before.Y));
			Invalidate();
		}

		public PointF PointToImageF(PointF point)
		{
			if (_image == null)
				throw new InvalidOperationException("The viewer shows no image.");
			var rect = GetImageRect();
			return new PointF((point.X - rect.X) / ImageScale, (point.Y - rect.Y) / ImageScale);
		}

		public Point PointToImage(Point point)
		{
			return Point.Truncate(PointToImageF(point));
		}

		/// <summary>The next left-button drag on the image builds this annotation.</summary>
		public void BuildAnnotation(AnnotationBase annotation)
		{
			if (_drag == Drag.Building)
				FinishBuilding();
			_building = annotation;
		}

		/// <summary>Stops building; an annotation already being dragged stays where it is.</summary>
		public void CancelAnnotationBuilding()
		{
			_building = null;
			if (_drag == Drag.Building)
				_drag = Drag.None;
		}

		internal void OnAnnotationChanged(object sender, AnnotationChangedEventArgs e)
		{
			Invalidate();
		}

		internal void OnAnnotationRemoved(AnnotationBase annotation)
		{
			if (_selected == annotation)
				_selected = null;
			Invalidate();
		}

		private RectangleF GetImageRect()
		{
			if (_image == null)
				return RectangleF.Empty;
			var width = _image.Width * ImageScale;
			var height = _image.Height * ImageScale;
			// An image smaller than the viewer is centred; a larger one scrolls.
			return new RectangleF(width < ClientSize.Width ? (ClientSize.Width - width) / 2 : AutoScrollPosition.X,
				height < ClientSize.Height ? (ClientSize.Height - height) / 2 : AutoScrollPosition.Y, width, height);
		}

		private PointF ImageToViewer(PointF point)
		{
			var rect = GetImageRect();
			return new PointF(rect.X + point.X * ImageScale, rect.Y + point.Y * ImageScale);
		}

		private void UpdateScrollSize()
		{
			AutoScrollMinSize = _image == null || _sizeMode == ImageSizeMode.FitToClient
				? Size.Empty
				: new Size((int) (_image.Width * ImageScale), (int) (_image.Height * ImageScale));
			Invalidate();
		}

		private AnnotationBase HitTest(PointF point)
		{
			var tolerance = 4 / ImageScale;
			return _annotations.Where(a => a.Visible).OrderByDescending(a => a.ZOrder)
				.FirstOrDefault(a => RectangleF.Inflate(a.Bounds, tolerance, tolerance).Contains(point));
		}

		private PointF KeepInBounds(PointF point)
		{
			if (!IsAnnotationsBoundingRectEnabled || AnnotationsBoundingRect.IsEmpty)
				return point;
			var r = AnnotationsBoundingRect;
			return new PointF(Math.Min(Math.Max(point.X, r.Left), r.Right), Math.Min(Math.Max(point.Y, r.Top), r.Bottom));
		}

		private void FinishBuilding()
		{
			var annotation = _building;
			_building = null;
			_drag = Drag.None;
			AnnotationBuildingFinished?.Invoke(this, new AnnotationBuildingEventArgs(annotation));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			if (_image == null)
				return;
			var point = PointToImageF(e.Location);
			var hit = HitTest(point);
			if (e.Button == MouseButtons.Right)
			{
				hit?.ContextMenuStrip?.Show(this, e.Location);
				return;
			}
			if (e.Button != MouseButtons.Left)
				return;
			_dragStart = _dragLast = KeepInBounds(point);
			if (_building != null)
			{
				_drag = Drag.Building;
				_building.SetBuildPoints(_dragStart, _dragStart);
				_annotations.Add(_building);
				SelectedAnnotation = _building;
				return;
			}
			SelectedAnnotation = hit;
			var gripDistance = hit == null ? float.MaxValue : Math.Max(Math.Abs(point.X - hit.GripPoint.X), Math.Abs(point.Y - hit.GripPoint.Y));
			if (hit != null && hit.CanResize && gripDistance <= 6 / ImageScale)
				_drag = Drag.Resize;
			else if (hit != null && hit.CanMove && SelectionMode != SelectionMode.AnnotationSelection)
				_drag = Drag.Move;
			else if (hit == null && VisualTool != null)
			{
				_drag = Drag.Tool;
				_cursorBeforeTool = Cursor;
				Cursor = VisualTool.ActionCursor;
				VisualTool.MouseDown(this, e);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (_image == null)
				return;
			var point = KeepInBounds(PointToImageF(e.Location));
			var dx = point.X - _dragLast.X;
			var dy = point.Y - _dragLast.Y;
			switch (_drag)
			{
				case Drag.Building:
					_building.SetBuildPoints(_dragStart, point);
					break;
				case Drag.Move:
					_selected.Location = new PointF(_selected.Location.X + dx, _selected.Location.Y + dy);
					_selected.RaiseMoving();
					break;
				case Drag.Resize:
					_selected.ResizeBy(dx, dy);
					_selected.RaiseResizing();
					break;
				case Drag.Tool:
					VisualTool.MouseMove(this, e);
					Invalidate();
					break;
				default:
					var toolTip = HitTest(point)?.ToolTip;
					if (toolTip != _toolTip.GetToolTip(this))
						_toolTip.SetToolTip(this, toolTip);
					break;
			}
			_dragLast = point;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (_drag == Drag.Building)
				FinishBuilding();
			if (_drag == Drag.Tool)
				Cursor = _cursorBeforeTool;
			_drag = Drag.None;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.Control && e.KeyCode == Keys.C)
				CopyKeyPressed?.Invoke(this, e);
		}

		protected override bool IsInputKey(Keys keyData)
		{
			// Arrows move and resize annotations, Ctrl+Tab selects the next one.
			var key = keyData & Keys.KeyCode;
			return key == Keys.Up || key == Keys.Down || key == Keys.Left || key == Keys.Right
				|| keyData == (Keys.Control | Keys.Tab) || base.IsInputKey(keyData);
		}

		protected override void OnScroll(ScrollEventArgs se)
		{
			base.OnScroll(se);
			Invalidate();
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			Invalidate();
		}

		protected override void OnClientSizeChanged(EventArgs e)
		{
			base.OnClientSizeChanged(e);
			UpdateScrollSize();
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (_image == null)
				return;
			var g = e.Graphics;
			g.DrawImage(_image.CurrentBitmap, GetImageRect());
			var state = g.Save();
			var rect = GetImageRect();
			g.TranslateTransform(rect.X, rect.Y);
			g.ScaleTransform(ImageScale, ImageScale);
			foreach (var annotation in _annotations.Where(a => a.Visible).OrderBy(a => a.ZOrder))
				annotation.Draw(g);
			if (_selected != null && _selected.Visible)
				using (var pen = new Pen(Color.Blue, 1 / ImageScale) {DashStyle = DashStyle.Dash})
					g.DrawRectangle(pen, _selected.Bounds.X, _selected.Bounds.Y, _selected.Bounds.Width, _selected.Bounds.Height);
			g.Restore(state);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_toolTip.Dispose();
			base.Dispose(disposing);
		}
	}
}
