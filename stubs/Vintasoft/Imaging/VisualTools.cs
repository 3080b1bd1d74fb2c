// Stand-in for the Vintasoft imaging SDK's visual tools, which can't be had here: only the tools the client
// sets on its viewer. A tool acts on mouse drags that do not hit an annotation.
using System.Drawing;
using System.Windows.Forms;
using Vintasoft.Annotation;

namespace Vintasoft.Imaging.VisualTools
{
	public abstract class VisualTool
	{
		/// <summary>The viewer's cursor while the tool acts.</summary>
		public Cursor ActionCursor { get; set; } = Cursors.Default;

		internal virtual void MouseDown(AnnotationViewer viewer, MouseEventArgs e)
		{
		}

		internal virtual void MouseMove(AnnotationViewer viewer, MouseEventArgs e)
		{
		}
	}

	/// <summary>Drags the image to scroll it.</summary>
	public class PanTool : VisualTool
	{
		private Point _start;
		private Point _startScroll;

		public PanTool()
		{
			ActionCursor = Cursors.Hand;
		}

		internal override void MouseDown(AnnotationViewer viewer, MouseEventArgs e)
		{
			_start = e.Location;
			_startScroll = new Point(-viewer.AutoScrollPosition.X, -viewer.AutoScrollPosition.Y);
		}

		internal override void MouseMove(AnnotationViewer viewer, MouseEventArgs e)
		{
			viewer.AutoScrollPosition = new Point(_startScroll.X - (e.X - _start.X), _startScroll.Y - (e.Y - _start.Y));
		}
	}

	/// <summary>
	/// Selects and moves annotations. The viewer itself selects and moves the annotation under the mouse;
	/// the stand-in has no rectangle selection of image regions beyond that.
	/// </summary>
	public class RectangularSelectionToolWithCopyPaste : VisualTool
	{
	}
}
