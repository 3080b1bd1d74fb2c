/*
 * Shows one page image at a time in an annotation viewer and lets the user add notes, highlights,
 * marklines and stamps, which are converted to and from the service's annotation records. The host
 * supplies page images and OCR word boxes through delegates. GoToPage stores the viewer's
 * annotations for the page being left in a per-page dictionary, then shows the stored ones for the
 * new page. SaveAnnotations first sends the text of any new notes as messages, then compares the
 * current annotation set with the one last loaded and saves the non-stamp annotations. While OCR
 * is on, the mouse handlers hit-test word boxes and overlay red word highlights, collecting their
 * text in HighlightedWord.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LanbeVo;
using GarleVia;
using ZALVITRO.Utilities;
using Vintasoft.Annotation;
using Vintasoft.Imaging;
using Vintasoft.Imaging.VisualTools;
using Torvivia.WindowsClient.TorviviaServiceReference;
using LorvoMex;
using JetBrains.ReSharper.Annotations;
using ZALVITRO.FormsUtilities;
using SelectionMode = Vintasoft.Annotation.SelectionMode;

namespace Torvivia.WindowsClient
{
	public class ImageEditor : UserControl
	{
		#region Variables

		/// <summary>
		/// Defaults to a delegate that returns null, so GoToPage stops without changing the page
		/// until the host sets GetImage. It receives a zero-based page index.
		/// </summary>
		[NotNull]
		private Func<int, Image> _getImage = pageNo => null;
		/// <summary>
		/// May stay null; AnnotationViewerDragDrop checks for that before using it.
		/// </summary>
		private Action<TorviviaStamp, float?, float?> _stampContent;
		/// <summary>
		/// Set by LoadAnnotations. Saving and sending note messages read its Id, GroupId and
		/// Version, so LoadAnnotations must run before SaveAnnotations.
		/// </summary>
		private TorviviaContent _content;

		/// <summary>
		/// Receives the one-based PageNo. Results come back through SetOcrItems, which drops them
		/// unless they belong to the page still shown.
		/// </summary>
		[NotNull]
		private Action<int> _getOcrItems = Empty<int>.Action;

		/// <summary>
		/// Counter bumped for each note, highlight, markline and loaded annotation, so newer ones
		/// get a higher ZOrder. GetCurrentAnnotations sorts by this value.
		/// </summary>
		private int _zOrder;
		/// <summary>
		/// Annotation set as last loaded from or saved to the service. It stays null before loading
		/// or when the load fails, and AnnotationsModified compares against it.
		/// </summary>
		private TorviviaAnnotation[] _loadedAnnotations;
		private bool _annotationsVisible = true;
		/// <summary>
		/// Zero-based index of the shown page, and -1 until GoToPage first gets an image; PageNo
		/// adds one to it.
		/// </summary>
		private int _pageIndex = -1;

		/// <summary>
		/// Annotation objects per zero-based page index, so pages not on screen keep theirs.
		/// UpdatePageAnnotation refreshes one entry from the viewer.
		/// </summary>
		[NotNull]
		private readonly Dictionary<int, List<AnnotationBase>> _annotations = new Dictionary<int, List<AnnotationBase>>();

		/// <summary>
		/// Maps an annotation Guid to its service message id. Loaded notes and their comment icons
		/// are added here, and so are notes sent by InsertNewAnnotationMessages; a note already
		/// present is not sent again.
		/// </summary>
		[NotNull]
		private readonly Dictionary<Guid, Guid> _annotationMessages =
			new Dictionary<Guid, Guid>(GuidComparer.Instance);

		/// <summary>
		/// While one of these two colors is non-empty, a click on the viewer starts building
		/// another annotation of that kind. Each Build method sets one of them and empties the
		/// other.
		/// </summary>
		private Color _highlightColor = Color.Empty;
		private Color _marklineColor = Color.Empty;
		/// <summary>
		/// Stamp being placed. ShowAnnotations carries it across page changes, and the Delete key
		/// removes a stamp only when it is this one.
		/// </summary>
		private StampAnnotation _currentStampAnnotation;
		/// <summary>
		/// OCR word boxes whose X, Y, Width and Height are fractions of the image size. Null turns
		/// off hit-testing in CheckCoordinates; GoToPage sets an empty array.
		/// </summary>
		private TextExtractionItem[] _drawnRectangles;
		/// <summary>
		/// Text of the words currently overlaid, joined by single spaces; ClearTextHighlighting
		/// resets it to "".
		/// </summary>
		public string HighlightedWord;

		private IContainer components;
		public VintaAnnotationViewer annotationViewer;
		private TransparentButton previousButton;
		private TransparentButton annotationsSwitch;
		private TransparentButton nextButton;
		private ToolTip toolTip;
		private ToolStripMenuItem copyMenuItem;
		private ContextMenuStrip contextMenuStrip;

		#endregion

		#region Properties

		/// <summary>
		/// Write-only. A null value is rejected so the delegate can be called without a check; the
		/// next two setters follow the same rule.
		/// </summary>
		[NotNull]
		public Func<int, Image> GetImage
		{
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_getImage = value;
			}
		}

		[NotNull]
		public Action<int> GetOcrItems
		{
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_getOcrItems = value;
			}
		}

		[NotNull]
		public Action<TorviviaStamp, float?, float?> StampContent
		{
			set
			{
				if (value == null)
					throw new ArgumentNullException("value");
				_stampContent = value;
			}
		}

		public int PageCount { get; set; }

		/// <summary>
		/// One-based page number; it is 0 before any page has been shown.
		/// </summary>
		public int PageNo
		{
			get { return _pageIndex + 1; }
		}

		/// <summary>
		/// Indexed by zero-based page. RelativeWidth is width divided by height, and it sets the
		/// reference box used when converting annotation positions.
		/// </summary>
		public IList<PageInfo> PageInfos { private get; set; }

		private AnnotationBase CurrentAnnotation
		{
			get { return annotationViewer.SelectedAnnotation; }
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised through InvokeEvent. AnnotationChanged goes through InvokeAnnotationChanged, so
		/// it is held back while GoToPage restores a page.
		/// </summary>
		public event EventHandler CurrentStampDeleted;
		public event EventHandler AnnotationCanceled;
		public event EventHandler AnnotationChanged;
		public event EventHandler SelectedWordChanged;
		public event EventHandler AnnotationDoubleClick;
		public event EventHandler DeselectAnnotation;
		public event EventHandler LoadToolbox;

		#endregion

		#region Constructors

		/// <summary>
		/// Registering with the parent container makes that container's disposal dispose this
		/// control as well.
		/// </summary>
		public ImageEditor(IContainer parentComponents)
		{
			parentComponents.Add(this);
			InitializeComponent();
		}

		#endregion

		#region Methods

		/// <summary>
		/// Unhooks the mouse handlers attached in OnLoad and drops the host delegates and the
		/// viewer image before the base disposal runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			_getImage = null;
			_getOcrItems = null;
			annotationViewer.MouseMove -= ImageEditorMouseMove;
			annotationViewer.MouseDown -= ImageEditorMouseDown;
			annotationViewer.MouseUp -= ImageEditorMouseUp;
			annotationViewer.MouseWheel -= ImageEditorMouseWheel;

			if (annotationViewer != null)
				annotationViewer.Image = null;

			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		/// <summary>
		/// The mouse handlers are attached here rather than in InitializeComponent, so OCR mouse
		/// handling starts only once the control has loaded. Dispose detaches them again.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			annotationViewer.VisualTool = new PanTool();
			annotationViewer.SelectionMode = SelectionMode.Single;
			annotationsSwitch.Image = Images32.AnnotationOff.Image;
			nextButton.Image = Images32.NavigateRight.Image;
			previousButton.Image = Images32.NavigateLeft.Image;

			toolTip.SetToolTip(annotationsSwitch, ResourceStrings.Get("ImageViewer.AnnotationsInvisible"));
			toolTip.SetToolTip(nextButton, ResourceStrings.Get("ImageViewer.NextPage"));
			toolTip.SetToolTip(previousButton, ResourceStrings.Get("ImageViewer.PreviousPage"));
			annotationViewer.MouseMove += ImageEditorMouseMove;
			annotationViewer.MouseDown += ImageEditorMouseDown;
			annotationViewer.MouseUp += ImageEditorMouseUp;
			annotationViewer.MouseWheel += ImageEditorMouseWheel;
		}

		/// <summary>
		/// Finishes a left-button press. Drawing the last frame a second time erases it, because
		/// reversible frames are drawn by inverting. The press and release points are sorted into a
		/// rectangle. Only the horizontal extent decides between an area and a click. From (100,50)
		/// to (40,80) the width is 60, so the words inside 40..100 by 50..80 are selected. From
		/// (100,50) to (105,200) the width is only 5, so it counts as a click at (100,50).
		/// </summary>
		private void ImageEditorMouseUp(object sender, MouseEventArgs e)
		{
			if (ModifierKeys.HasFlag(Keys.Control) || !_ocrEnabled || e.Button != MouseButtons.Left)
				return;

			_mouseClicked = false;
			if (_lastPoint.X != -1)
				MyDrawReversibleRectangle(_originalPoint, _lastPoint);

			Point currentPoint = new Point(e.X, e.Y);
			// Set only for this call, so that CheckCoordinates raises SelectedWordChanged on
			// release but not on hover.
			_ocrMouseClicked = true;
			int left = _originalPoint.X <= e.X ? _originalPoint.X : e.X;
			int right = _originalPoint.X <= e.X ? e.X : _originalPoint.X;
			int top = _originalPoint.Y <= e.Y ? _originalPoint.Y : e.Y;
			int bottom = _originalPoint.Y <= e.Y ? e.Y : _originalPoint.Y;
			if (_originalPoint != currentPoint)
			{
				if ((left - right) > 10 || (left - right) < -10)
				{
					CheckCoordinates(new Point(left, top), new Point(right, bottom), true);
				}
				else
				{
					CheckCoordinates(new Point(_originalPoint.X, _originalPoint.Y), null, true);
				}
			}
			else
			{
				CheckCoordinates(new Point(_originalPoint.X, _originalPoint.Y), null, true);
			}
			// -100 marks the idle state; CheckCoordinates skips its area test when the first point
			// is -100.
			_ocrMouseClicked = false;
			_lastPoint.X = -100;
			_lastPoint.Y = -100;
			_originalPoint.X = -100;
			_originalPoint.Y = -100;
		}

		/// <summary>
		/// A left press starts a drag. It clears old highlights and stores the origin, and a
		/// _lastPoint of -1 means no frame has been drawn yet. A right press opens the copy menu
		/// only when a hovered word is remembered.
		/// </summary>
		private void ImageEditorMouseDown(object sender, MouseEventArgs e)
		{
			if (ModifierKeys.HasFlag(Keys.Control) || !_ocrEnabled)
				return;

			switch (e.Button)
			{
				case MouseButtons.Left:
					ClearTextHighlighting();
					_mouseClicked = true;
					_originalPoint.X = e.X;
					_originalPoint.Y = e.Y;
					_lastPoint.X = -1;
					_lastPoint.Y = -1;
					break;
				case MouseButtons.Right:
					if (!_lastWord.IsNullOrEmpty())
						contextMenuStrip.Show(Control.MousePosition);
					break;
			}
		}

		/// <summary>
		/// Turning OCR on asks the host for word boxes for the current page. Turning it off removes
		/// the word overlays; the mouse handlers then return early.
		/// </summary>
		public bool OcrEnabled
		{
			set
			{
				_ocrEnabled = value;
				annotationViewer.OcrEnabled = value;
				if (value)
				{
					OcrImage(null);
					annotationViewer.Cursor = Cursors.Arrow;
				}
				else
					ClearTextHighlighting();
			}
		}

		/// <summary>
		/// The image argument only confirms that there is an image. Boxes are set to null until
		/// SetOcrItems answers, so no hit-testing happens in between.
		/// </summary>
		private void OcrImage(Image img)
		{
			Image image = img ?? (annotationViewer.Image != null ? annotationViewer.Image.CurrentBitmap : null);
			if (image != null)
			{
				_drawnRectangles = null;
				_getOcrItems(PageNo);
			}
		}

		/// <summary>
		/// Drops results for a page that is no longer shown, since pageno is compared with the
		/// one-based PageNo.
		/// </summary>
		public void SetOcrItems(int pageno, TextExtractionItem[] items)
		{
			if (pageno != PageNo)
				return;

			_drawnRectangles = items;
		}

		private bool _ocrEnabled;

		/// <summary>
		/// DrawReversibleFrame works in screen coordinates and draws by inverting. Drawing the same
		/// frame twice restores the screen, so the callers always erase the previous frame before
		/// drawing a new one.
		/// </summary>
		private void MyDrawReversibleRectangle(Point p1, Point p2)
		{
			ControlPaint.DrawReversibleFrame(
				this.PointToScreen(p1).ToRectangle(this.PointToScreen(p2)),
				Color.Red,
				FrameStyle.Dashed);
		}

		/// <summary>
		/// _mouseClicked is true from a left press until its release, and _ocrMouseClicked only
		/// during MouseUp. Both points are in viewer client coordinates, where -1 means no frame is
		/// drawn yet and -100 means idle.
		/// </summary>
		private bool _mouseClicked;
		private bool _ocrMouseClicked;
		private Point _originalPoint;
		private Point _lastPoint;

		/// <summary>
		/// Last hovered word and its fractional position. They let hovering skip a word that is
		/// already highlighted, and they supply the text for copying. They are reset to -99 and ""
		/// when nothing is highlighted.
		/// </summary>
		private float _lastX;
		private float _lastY;
		private string _lastWord;

		/// <summary>
		/// During a drag, the first move after the press only draws a frame; later moves erase the
		/// old frame, test the area and draw the new one. The area is passed unsorted, so while
		/// dragging up or left no word is fully inside; MouseUp passes the sorted rectangle.
		/// Without a drag, the pointer position is hit-tested.
		/// </summary>
		public void ImageEditorMouseMove(object sender, MouseEventArgs e)
		{
			if (ModifierKeys.HasFlag(Keys.Control) || !_ocrEnabled)
				return;
			if (_mouseClicked)
			{
				Point currentPoint = new Point(e.X, e.Y);

				if (_lastPoint.X != -1)
				{
					MyDrawReversibleRectangle(_originalPoint, _lastPoint);
					CheckCoordinates(_originalPoint, currentPoint);
				}

				_lastPoint = currentPoint;
				MyDrawReversibleRectangle(_originalPoint, currentPoint);
			}
			else
			{
				CheckCoordinates(new Point(e.X, e.Y));
			}
		}


		/// <summary>
		/// Zooms only when Control is the sole modifier held; a positive wheel delta zooms in.
		/// </summary>
		private void ImageEditorMouseWheel(object sender, MouseEventArgs args)
		{
			if (ModifierKeys != Keys.Control)
				return;

			if (args.Delta > 0)
				ZoomIn();
			else
				ZoomOut();
		}

		/// <summary>
		/// Viewer points are shifted by the displayed image rectangle's origin, and word boxes are
		/// scaled by that rectangle's size. With the rectangle at (20,10) and 400 wide, a word with
		/// X 0.25 and Width 0.1 spans 100..140, so a pointer at viewer x 130 (110 after shifting)
		/// is inside. With no second point, a point strictly inside a word matches. With a second
		/// point, a word matches only when it lies entirely within the area.
		/// </summary>
		private void CheckCoordinates(Point e, Point? e2 = null, bool mousedown = false)
		{
			if (_drawnRectangles == null)
				return;

			float y = annotationViewer.ViewerState.ImageRectInViewer.Y;
			float x = annotationViewer.ViewerState.ImageRectInViewer.X;
			float ex = e.X - x;
			float ey = e.Y - y;
			bool highlightBuffer = false;
			foreach (TextExtractionItem word in _drawnRectangles)
			{
				bool found = false;
				float left = annotationViewer.ViewerState.ImageRectInViewer.Width * word.X;
				float right = left + annotationViewer.ViewerState.ImageRectInViewer.Width * word.Width;
				float top = annotationViewer.ViewerState.ImageRectInViewer.Height * word.Y;
				float bottom = top + annotationViewer.ViewerState.ImageRectInViewer.Height * word.Height;
				// The overlay is sized in bitmap pixels, so words that round to zero pixels wide
				// or high are skipped.
				float wordWidth = annotationViewer.Image.CurrentBitmap.Width * word.Width;
				if ((int) wordWidth <= 0)
					continue;
				float wordHeight = annotationViewer.Image.CurrentBitmap.Height * word.Height;
				if ((int) wordHeight <= 0)
					continue;

				if (!e2.HasValue)
				{
					if (ex > left && ex < right &&
					    ey > top && ey < bottom)
					{
						// Hovering over the same word again does nothing, unless the call comes
						// from a mouse release.
						if (_lastX.ApproximatelyEquals(word.X) && _lastY.ApproximatelyEquals(word.Y) &&
						    _lastWord == word.Text && !mousedown)
							continue;

						_lastX = word.X;
						_lastY = word.Y;
						_lastWord = word.Text;
						// On hover the old overlay is cleared before the new one is added, so only
						// one word is highlighted at a time.
						ClearTextHighlighting();
						found = true;
						annotationViewer.Cursor = Cursors.Default;
					}
				}
				else if (e.X != -100 && e.Y != -100)
				{
					float ex2 = e.X - x;
					float ex2xx = e2.Value.X - x;
					float ey2 = e.Y - y;
					float ey2yy = e2.Value.Y - y;
					if (left >= ex2 && left <= ex2xx && right >= ex2 && right <= ex2xx &&
					    top >= ey2 && top <= ey2yy && bottom >= ey2 && bottom <= ey2yy)
					{
						found = true;
						// In area mode the overlays are cleared only before the first match, so
						// every matched word adds its overlay and its text to HighlightedWord.
						if (!highlightBuffer)
							ClearTextHighlighting();
						highlightBuffer = true;
					}
				}

				if (found)
				{
					// Word centre in bitmap pixels, used as the overlay's Location. InsertStamp
					// also keeps stamps half their size away from the edges.
					float buffer = (annotationViewer.Image.CurrentBitmap.Width * word.X) + (wordWidth / 2);
					float buffer2 = (annotationViewer.Image.CurrentBitmap.Height * word.Y) + (wordHeight / 2);
					// Fills a bitmap the size of the word with red at alpha 100. The annotation
					// receives img.Copy() because img itself is disposed when the using block
					// ends.
					using (Bitmap img = new Bitmap((int) wordWidth, (int) wordHeight))
					{
						using (Graphics g = Graphics.FromImage(img))
						{
							using (SolidBrush brush = new SolidBrush(Color.FromArgb(100, 218, 0, 0)))
							{
								g.FillRectangle(brush, 0, 0, wordWidth, wordHeight);
							}
						}
						InsertWordHighlight(img.Copy(), buffer, buffer2, word.Text);
					}
					// Only a hovered word shows a tooltip, placed 40 pixels above the pointer for
					// 2000 ms.
					if (!highlightBuffer)
						toolTip.Show(word.Text, this, e.X, e.Y - 40, 2000);
				}
			}
			if (!HighlightedWord.IsNullOrEmpty() && _ocrMouseClicked)
				InvokeSelectedWordChanged(this, EventArgs.Empty);
			// True whenever no overlay is left. Forgetting the remembered word leaves copy and the
			// right-click menu with nothing to act on, and stops the next hover over that same
			// word from being skipped.
			if (HighlightedWord == "")
			{
				toolTip.Hide(this);
				_lastX = -99;
				_lastY = -99;
				_lastWord = "";
			}
		}

		private void InvokeSelectedWordChanged(object sender, EventArgs e)
		{
			SelectedWordChanged.InvokeEvent(sender, e);
		}

		/// <summary>
		/// Removes only word overlays; notes, highlights, marklines and stamps stay.
		/// </summary>
		private void ClearTextHighlighting()
		{
			foreach (var ann in annotationViewer.GetAnnotations())
			{
				if (ann is WordHighlightAnnotation)
					annotationViewer.RemoveAnnotation(ann);
			}
			HighlightedWord = "";
		}

		/// <summary>
		/// The first word is stored as it is and later ones with a leading space, so "a" then "b"
		/// gives "a b". The overlay carries the copy menu for right-clicks on it.
		/// </summary>
		private void InsertWordHighlight(Image img, float x, float y, string word)
		{
			HighlightedWord += HighlightedWord == "" ? word : " " + word;
			var ann = new WordHighlightAnnotation(new VintasoftImage(img, true))
			{
				Size = new SizeF(img.Width, img.Height),
				Location = new PointF(x, y),
				ContextMenuStrip = contextMenuStrip
			};

			annotationViewer.AddAnnotation(ann);
		}

		#endregion

		#region INotePad members

		/// <summary>
		/// The order matters. Overlays and OCR boxes are cleared, then the image is fetched; if it
		/// is null the current page stays. The outgoing page's annotations are saved before the
		/// image is replaced. _pageIndex changes only after ShowAnnotations, which needs the old
		/// index to move the current stamp. For PageCount 3 and index 2, Previous is shown and Next
		/// is hidden.
		/// </summary>
		public void GoToPage(int pageIndex)
		{
			ClearTextHighlighting();
			_drawnRectangles = new TextExtractionItem[0];
			Image img = _getImage(pageIndex);
			if (img == null)
				return;

			if (_pageIndex > -1)
				UpdatePageAnnotation(_pageIndex);
			previousButton.Visible = pageIndex > 0;
			nextButton.Visible = pageIndex + 1 < PageCount;
			annotationViewer.SizeMode = ImageSizeMode.FitToClient;
			annotationViewer.Image = new VintasoftImage(img, false);
			annotationViewer.IsAnnotationsBoundingRectEnabled = true;
			annotationViewer.AnnotationsBoundingRect = new Rectangle(Point.Empty, img.Size);

			bool changed;
			try
			{
				// Restoring a page must not look like an edit. Changed events are suppressed here,
				// and AnnotationChanged is raised once afterwards only if ShowAnnotations added
				// annotations.
				_suppressAnnotationChangedEvent = true;
				changed = ShowAnnotations(pageIndex);
				_pageIndex = pageIndex;
			}
			finally
			{
				_suppressAnnotationChangedEvent = false;
			}

			if (changed)
				InvokeAnnotationChanged(this, EventArgs.Empty);

			if (_ocrEnabled)
				OcrImage(img as Bitmap);
			_mouseClicked = false;
		}

		/// <summary>
		/// In FitToClient mode the zoom is fixed by the window, so the mode is switched first to
		/// let ChangeZoom take effect. Zoom grows by 10% with a floor of 10 and stays centred at
		/// the image point under the mouse: 50 becomes 55, and 5 becomes 10.
		/// </summary>
		public void ZoomIn()
		{
			if (annotationViewer.SizeMode == ImageSizeMode.FitToClient)
				annotationViewer.SizeMode = ImageSizeMode.ZoomIn;
			annotationViewer.ChangeZoom(Math.Max(annotationViewer.Zoom*1.1f, 10),
				annotationViewer.PointToImage(
					annotationViewer.PointToClient(MousePosition)));
		}

		/// <summary>
		/// Shrinks by 10% with no lower bound, so 100 becomes 90; the centre is the same as in
		/// ZoomIn.
		/// </summary>
		public void ZoomOut()
		{
			if (annotationViewer.SizeMode == ImageSizeMode.FitToClient)
				annotationViewer.SizeMode = ImageSizeMode.ZoomIn;
			annotationViewer.ChangeZoom(annotationViewer.Zoom*0.9f,
				annotationViewer.PointToImage(
					annotationViewer.PointToClient(MousePosition)));
		}

		/// <summary>
		/// After rotating, the annotation bounds follow the new image size. The page's
		/// RelativeWidth is rewritten so that later conversions use the rotated proportions: an
		/// 800x600 page turned 90 degrees becomes 600/800 = 0.75.
		/// </summary>
		public void Rotate(float angle)
		{
			VintasoftImage image = annotationViewer.Image;
			if (image == null)
				return;

			image.Rotate(angle);

			annotationViewer.AnnotationsBoundingRect = new Rectangle(Point.Empty, new Size(image.Width, image.Height));

			PageInfo info = PageInfos[_pageIndex];
			info.RelativeWidth = (double) image.Width/image.Height;
			PageInfos[_pageIndex] = info;
		}

		/// <summary>
		/// Empty text is ignored. By default the color, at alpha 50, becomes the background and the
		/// text is black. With useColorAsForeColor the background is transparent and the color is
		/// used for the text. GetCurrentAnnotations reads a transparent background back as that
		/// flag. Any building in progress is cancelled, and pending highlight or markline colors
		/// are cleared.
		/// </summary>
		public void InsertNote(Color color, Font font, string text, bool useColorAsForeColor = false)
		{
			if (text.IsNullOrEmpty())
				return;

			annotationViewer.SelectionMode = SelectionMode.Multiple;
			if (!useColorAsForeColor)
				color = Color.FromArgb(50, color);
			SizeF size = new SizeF(200, 100);
			TextAnnotation annotation = new TextAnnotation
			{
				BackColor = useColorAsForeColor ? Color.Transparent : color,
				ForeColor = useColorAsForeColor ? color : Color.Black,
				Border = false,
				CanMirror = false,
				CanRotate = false,
				ZOrder = ++_zOrder,
				Text = text,
				Font = font,
				Size = size,
				Location = new PointF(100, 50)
			};

			annotationViewer.CancelAnnotationBuilding();
			annotationViewer.AddAnnotation(annotation);
			_highlightColor = Color.Empty;
			_marklineColor = Color.Empty;
		}

		/// <summary>
		/// Starts interactive drawing. The remembered color makes each later click on the viewer
		/// start another highlight until Escape, ResetAnnotations, InsertNote, ChangeMode or
		/// BuildMarkline clears it.
		/// </summary>
		public void BuildHighlight(Color backColor)
		{
			annotationViewer.SelectionMode = SelectionMode.Multiple;
			var newAnnotation = new HighlightAnnotation
			{
				BackColor = backColor,
				Border = false,
				CanMirror = false,
				CanRotate = false,
				ZOrder = ++_zOrder
			};

			annotationViewer.BuildAnnotation(newAnnotation);
			_highlightColor = backColor;
			_marklineColor = Color.Empty;
		}

		/// <summary>
		/// Works the same way as BuildHighlight, but repeats marklines with the given color at the
		/// normal line width.
		/// </summary>
		public void BuildMarkline(Color color, byte lineWidth)
		{
			annotationViewer.SelectionMode = SelectionMode.Multiple;
			var newAnnotation = new LineAnnotation
			{
				Outline = {Color = color, Width = lineWidth},
				CanMirror = false,
				CanRotate = false,
                ZOrder = ++_zOrder
			};

			annotationViewer.BuildAnnotation(newAnnotation);
			_highlightColor = Color.Empty;
			_marklineColor = color;
		}

		/// <summary>
		/// True only while GoToPage restores a page's annotations.
		/// </summary>
		private bool _suppressAnnotationChangedEvent;

		private void InvokeAnnotationChanged(object sender, EventArgs e)
		{
			if (!_suppressAnnotationChangedEvent)
				AnnotationChanged.InvokeEvent(sender, e);
		}

		/// <summary>
		/// x and y run from 0 to 255 and map to a fraction x/256 of the image size, clamped so the
		/// stamp stays half its size inside the edges. With an image 1000 wide and a stamp 200
		/// wide, x 255 gives 996.1, which is clamped to 900, and x 0 is raised to 100.
		/// </summary>
		public void InsertStamp(Image img, byte x, byte y)
		{
			float newX = Math.Min(Math.Max(((annotationViewer.Image.Width/256.0f)*x), img.Width/2.0f),
				annotationViewer.Image.Width - img.Width/2);
			float newY = Math.Min(Math.Max(((annotationViewer.Image.Height/256.0f)*y), img.Height/2.0f),
				annotationViewer.Image.Height - img.Height/2);
			InsertStamp(img, newX, newY);
		}

		/// <summary>
		/// The stamp gets the highest ZOrder, so it sits above other annotations. It reports its
		/// changes and starts out selected.
		/// </summary>
		public void InsertStamp(Image img, float x, float y)
		{
			annotationViewer.SelectionMode = SelectionMode.Multiple;
			_currentStampAnnotation = new StampAnnotation(img)
			{
				CanMirror = false,
				CanRotate = false,
				Size = new SizeF(img.Width, img.Height),
				Location = new PointF(x, y),
				ZOrder = int.MaxValue,
				Border = false
			};
			_currentStampAnnotation.Changed += InvokeAnnotationChanged;
			annotationViewer.AddAnnotation(_currentStampAnnotation);
			annotationViewer.SelectedAnnotation = _currentStampAnnotation;
		}

		/// <summary>
		/// Unhooks and clears every annotation, then reloads synchronously from the service. On
		/// failure _loadedAnnotations stays null and the viewer stays empty. On success the
		/// annotations are grouped by page and the current page is shown.
		/// </summary>
		public void LoadAnnotations(TorviviaContent content)
		{
			AnnotationBase[] annotations = annotationViewer.GetAnnotations();
			foreach (AnnotationBase ann in annotations)
				ann.Changed -= InvokeAnnotationChanged;

			annotationViewer.ClearAnnotations();
			_annotations.Clear();
			_content = content;
			_loadedAnnotations = null;
			var resp = ServiceClient.TorviviaServiceClient.GetAnnotations(new GetAnnotationsArg(content.Id));
			if (resp.Result != GetAnnotationsResult.Successfully)
				return;
			_loadedAnnotations = resp.Annotations;
			if (resp.Annotations.HasValues())
				InsertAnnotations(resp.Annotations);
		}

		/// <summary>
		/// Forgets the stamp being placed, though it stays in its page list, and switches OCR off.
		/// </summary>
		public void ResetStampProcess()
		{
			_currentStampAnnotation = null;
			OcrEnabled = false;
		}

		public void ResetAnnotations()
		{
			annotationViewer.CancelAnnotationBuilding();
			_marklineColor = Color.Empty;
			_highlightColor = Color.Empty;
		}

		/// <summary>
		/// Messages for new notes are sent first, and a failure ends the save before anything else
		/// happens. Unchanged non-stamp annotations return NoChangesPerformed. Stamps are left out
		/// of the request. On success the full current set, stamps included, becomes the loaded
		/// state. NotNecessary counts as success but still shows an info box, and every non-success
		/// path removes the message predicate.
		/// </summary>
		public SaveDataResult SaveAnnotations()
		{
			if (!InsertNewAnnotationMessages())
				return SaveDataResult.ErrorSavingChanges;

			annotationViewer.CancelAnnotationBuilding();
			_marklineColor = Color.Empty;
			_highlightColor = Color.Empty;

			TorviviaAnnotation[] currentAnnotations = GetCurrentAnnotations();
			if (!AnnotationsModified(currentAnnotations, false))
				return SaveDataResult.NoChangesPerformed;
			
			Program.MainForm.AddMessagePredicate(ItemMessageType.AnnotationChanged, _content.GroupId, _content.Id);
			var response = Program.MainForm.AddMessagePredicate<SaveAnnotationsResponse, SaveAnnotationsResult>(ItemMessageType.LayerImageChanged, _content.GroupId, _content.Id,
				() => ServiceClient.TorviviaServiceClient.SaveAnnotations(new SaveAnnotationsArg
				{
					Annotations =
						Array.FindAll(currentAnnotations, a => a.Type != AnnotationType.TorviviaStamp),
					ContentId = _content.Id,
					Version = _content.Version
				}), SaveAnnotationsResult.Successfully);
			switch (response.Result)
			{
				case SaveAnnotationsResult.Successfully:
					_loadedAnnotations = currentAnnotations;
					return SaveDataResult.Successfully;
				case SaveAnnotationsResult.ReadonlyUserDocCountExceeded:
					TorviviaMessageBox.ShowError("Error.ReadonlyUserDocCountExceeded", true);
					return SaveDataResult.ErrorSavingChanges;
				case SaveAnnotationsResult.NotNecessary:
				case SaveAnnotationsResult.ContentIsCurrentlyNotEditable:
					TorviviaMessageBox.ShowInfo("SaveAnnotationsResult." + response.Result, MessageBoxIcon.Asterisk);
					Program.MainForm.RemoveMessagePredicate(_content.Id);
					return response.Result == SaveAnnotationsResult.NotNecessary ? SaveDataResult.Successfully : SaveDataResult.ErrorSavingChanges;
				default:
					TorviviaMessageBox.ShowError("SaveAnnotationsResult.ErrorSavingAnnotations", true);
					Program.MainForm.RemoveMessagePredicate(_content.Id);
					return SaveDataResult.ErrorSavingChanges;
			}
		}

		/// <summary>
		/// With checkStamps, the whole current set is compared with the loaded one using
		/// EqRefListEquals. Without it, stamps are dropped from both sides first, and a null loaded
		/// set counts as modified whenever a non-stamp annotation exists. No loaded set and no
		/// current annotations means unchanged.
		/// </summary>
		public bool AnnotationsModified(TorviviaAnnotation[] currentAnnotations = null, bool checkStamps = true)
		{
			if (currentAnnotations == null)
				currentAnnotations = GetCurrentAnnotations();

			if (_loadedAnnotations == null && currentAnnotations.Length <= 0)
			{
				return false;
			}
			if (checkStamps)
			{
				return !_loadedAnnotations.EqRefListEquals(currentAnnotations);
			}
			else
			{
				TorviviaAnnotation[] cur = Array.FindAll(currentAnnotations, 
					val => val.Type != AnnotationType.TorviviaStamp);
				if (_loadedAnnotations == null)
					return cur.Length > 0;

				TorviviaAnnotation[] loaded = Array.FindAll(_loadedAnnotations,
					val => val.Type != AnnotationType.TorviviaStamp);
				return !loaded.EqRefListEquals(cur);
			}
		}

		/// <summary>
		/// Takes a one-based page number: 3 fetches index 2, and 0 returns null.
		/// </summary>
		public Image GetPageImage(int pageNo)
		{
			return pageNo == 0 ? null : _getImage(pageNo - 1);
		}

		/// <summary>
		/// Returns empty size and location when no stamp is being placed.
		/// </summary>
		public void GetCurrentStampAppearance(out SizeF size, out PointF location)
		{
			size = SizeF.Empty;
			location = PointF.Empty;
			if (_currentStampAnnotation == null)
				return;

			size = _currentStampAnnotation.Size;
			location = _currentStampAnnotation.Location;
		}

		public bool TryGetMessageId(Guid annotationId, out Guid messageId)
		{
			return _annotationMessages.TryGetValue(annotationId, out messageId);
		}

		/// <summary>
		/// Snapshots the shown page first so that notes just added there are included. Each note
		/// not yet mapped is sent as a new message. It stops at the first failure; earlier
		/// successes stay mapped, so a retry does not send them again.
		/// </summary>
		private bool InsertNewAnnotationMessages()
		{
			UpdatePageAnnotation(_pageIndex);
			foreach (AnnotationBase annotation in _annotations.SelectMany(pair => pair.Value))
			{
				TextAnnotation textAnnotation = annotation as TextAnnotation;
				if (textAnnotation != null && !_annotationMessages.ContainsKey(annotation.Guid))
				{
					SendNewMessageResponse response = ServiceClient.TorviviaServiceClient.SendNewMessage(new SendNewMessageArg
					{
						Message = textAnnotation.Text,
						TargetId = _content.Id
					});

					if (response.Result == SendNewMessageResult.Successfully)
						_annotationMessages.Add(annotation.Guid, response.MessageId);
					else
					{
						TorviviaMessageBox.ShowError("Error.MessageNotSend", true);
						return false;
					}
				}
			}
			return true;
		}


		/// <summary>
		/// True as soon as any loaded annotation belongs to the shown page (one-based); otherwise
		/// it falls back to a full change check that includes stamps.
		/// </summary>
		public bool CheckAnnotations()
		{
			if (_loadedAnnotations != null)
			{
				foreach (TorviviaAnnotation ann in _loadedAnnotations)
				{
					if (ann.Appearance.PageNo == _pageIndex + 1)
					{
						return true;
					}
				}
			}
			return AnnotationsModified();
		}

		/// <summary>
		/// Affects only the annotations in the viewer, meaning the shown page. Stamps and comment
		/// icons, which derive from ImageAnnotation, keep their own settings.
		/// </summary>
		public void SetAnnotationsChangeModus(bool changable)
		{
			foreach (AnnotationBase annotation in annotationViewer.GetAnnotations())
			{
				if (!(annotation is ImageAnnotation))
				{
					annotation.CanMove = changable;
					annotation.CanResize = changable;
				}
			}
		}

		/// <summary>
		/// Stores positions as percentages of a reference box whose longer side is MaxPreviewSize
		/// and whose shorter side is scaled by RelativeWidth. For a maximum of 1000 and
		/// RelativeWidth 0.5 the box is 500x1000, so a highlight at X 250 gets RelX 50. Word
		/// overlays and comment icons are skipped. Stamps are included here and filtered out by
		/// SaveAnnotations.
		/// </summary>
		[NotNull]
		private TorviviaAnnotation[] GetCurrentAnnotations()
		{
			UpdatePageAnnotation(_pageIndex);
			var zOrders = new List<int>();
			var annotations = new List<TorviviaAnnotation>();
			foreach (var pair in _annotations)
			{
				foreach (AnnotationBase annotation in pair.Value)
				{
					if (annotation is WordHighlightAnnotation || annotation is AdditionalImageAnnotation)
						continue;

					var pageInfo = PageInfos[pair.Key];
					double maxValue = ImagePreviews.MaxPreviewSize;
					// A RelativeWidth of exactly 1 gives a square box of maxValue on both sides.
					double width = pageInfo.RelativeWidth < 1 ? maxValue*pageInfo.RelativeWidth : maxValue;
					double height = pageInfo.RelativeWidth > 1 ? maxValue/pageInfo.RelativeWidth : maxValue;
					var highlight = annotation as HighlightAnnotation;
					if (highlight != null)
					{
						zOrders.Add(annotation.ZOrder);
						annotations.Add(new TorviviaHighlightAnnotation
						{
							Color = highlight.BackColor.ToColorValue(),
							Appearance = new AnnotationAppearance
							{
								PageNo = pair.Key + 1,
								RelX = (highlight.Location.X*100.0/width),
								RelY = (highlight.Location.Y*100.0/height),
								RelWidth = (highlight.Size.Width*100.0/width),
								RelHeight = (highlight.Size.Height*100.0/height)
							}
						});
					}
					else if (annotation is TextAnnotation)
					{
						var textAnnotation = (TextAnnotation) annotation;
						// A transparent background is how a note made with useColorAsForeColor is
						// recognised, so the flag survives the round trip.
						bool useColorAsForeColor = textAnnotation.BackColor == Color.Transparent;
						var noteAnnotation = new TorviviaNoteAnnotation
						{
							UseColorAsForeColor = useColorAsForeColor,
							Color = useColorAsForeColor ? textAnnotation.ForeColor.ToColorValue() : textAnnotation.BackColor.ToColorValue(),
							Text = textAnnotation.Text,
							Font = textAnnotation.Font.ToFontString(),
							Appearance = new AnnotationAppearance
							{
								PageNo = pair.Key + 1,
								RelX = (textAnnotation.Location.X*100.0/width),
								RelY = (textAnnotation.Location.Y*100.0/height),
								RelWidth = (textAnnotation.Size.Width*100.0/width),
								RelHeight = (textAnnotation.Size.Height*100.0/height)
							}
						};
						if (_annotationMessages.ContainsKey(annotation.Guid))
							noteAnnotation.MessageId = _annotationMessages[annotation.Guid];
						zOrders.Add(annotation.ZOrder);
						annotations.Add(noteAnnotation);
					}
					else if (annotation is LineAnnotation)
					{
						// For marklines, RelWidth and RelHeight hold the end point as percentages,
						// not a size; InsertAnnotations reads them back as the end point.
						var lineAnn = (LineAnnotation) annotation;
						zOrders.Add(annotation.ZOrder);
						annotations.Add(new TorviviaMarklineAnnotation
						{
							Color = lineAnn.Outline.Color.ToColorValue(),
							LineWidth = Convert.ToByte(lineAnn.Outline.Width),
							Appearance = new AnnotationAppearance
							{
								PageNo = pair.Key + 1,
								RelX = (lineAnn.Location.X*100.0/width),
								RelY = (lineAnn.Location.Y*100.0/height),
								RelWidth = (lineAnn.EndPoint.X*100.0/width),
								RelHeight = (lineAnn.EndPoint.Y*100.0/height)
							}
						});
					}
					else if (annotation is StampAnnotation)
					{
						var stamp = (StampAnnotation) annotation;
						zOrders.Add(annotation.ZOrder);
						annotations.Add(new TorviviaStampAnnotation
						{
							Image = stamp.Image.CurrentBitmap.ToByteArray(),
							Appearance = new AnnotationAppearance
							{
								PageNo = pair.Key + 1,
								RelX = (stamp.Location.X * 100.0 / width),
								RelY = (stamp.Location.Y * 100.0 / height),
								RelWidth = (stamp.Size.Width * 100.0 / width),
								RelHeight = (stamp.Size.Height * 100.0 / height)
							}
						});
					}
				}
			}
			// Array.Sort reorders anns by the parallel zOrders keys, so the result runs from
			// lowest to highest ZOrder.
			var anns = annotations.ToArray();
			Array.Sort(zOrders.ToArray(), anns);
			return anns;
		}

		/// <summary>
		/// Reverses GetCurrentAnnotations using a 1260 reference box, and clamps each position so
		/// the annotation stays half its size inside the box, one unit looser on the low side. For
		/// width 1260, RelX 0 and RelWidth 10, the icon is 126 wide and X becomes 62. Unknown types
		/// are skipped. Results are grouped by zero-based page, then the current page is shown and
		/// LoadToolbox is raised.
		/// </summary>
		private void InsertAnnotations(TorviviaAnnotation[] annotations)
		{
			var zMax = 0;
			foreach (TorviviaAnnotation annotation in annotations)
			{
				var pageInfo = PageInfos[annotation.Appearance.PageNo - 1];

				double maxValue = 1260;
				double width = pageInfo.RelativeWidth < 1 ? maxValue*pageInfo.RelativeWidth : maxValue;
				double height = pageInfo.RelativeWidth > 1 ? maxValue/pageInfo.RelativeWidth : maxValue;
				double iconWidth = width*annotation.Appearance.RelWidth/100.0;
				double iconHeight = height*annotation.Appearance.RelHeight/100.0;
				double relX = Math.Min(Math.Max(width*annotation.Appearance.RelX/100.0, (iconWidth/2.0f) - 1), width - iconWidth/2.0);
				double relY = Math.Min(Math.Max(height*annotation.Appearance.RelY/100.0, (iconHeight/2.0f) - 1), height - iconHeight/2.0);

				AnnotationBase newAnnotation = null;
				AnnotationBase additionalAnnotation = null;
				switch (annotation.Type)
				{
					case AnnotationType.TorviviaStamp:
					{
						var stamp = (TorviviaStampAnnotation)annotation;
						var image = stamp.Image.ToImage();
						// Loaded stamps are locked and get ZOrder values from 1000000 upward in
						// load order.
						newAnnotation = new StampAnnotation(image)
						{
							CanMove = false,
							CanResize = false,
							CanMirror = false,
							CanRotate = false,
							Border = false,
							Size = new SizeF((float) iconWidth, (float) iconHeight),
							Location = new PointF((float) relX, (float) relY),
							ZOrder = zMax++ + 1000000
						};
					}
						break;
					case AnnotationType.Note:
					{
						var note = (TorviviaNoteAnnotation) annotation;
						var toolTip =
							String.Format(ResourceStrings.Get("Message.TextAnnotationInfo"),
								Cache.Names.GetUsername(note.CreatorId), note.CreateDate.ToString("g"));
						newAnnotation = new TextAnnotation
						{
							Location = new PointF((float) relX, (float) relY),
							Size = new SizeF((float) iconWidth, (float) iconHeight),
							BackColor = note.UseColorAsForeColor ? Color.Transparent : note.Color.ToColor(),
							ForeColor = note.UseColorAsForeColor ? note.Color.ToColor() : Color.Black,
							Border = false,
							CanMirror = false,
							CanRotate = false,
							ZOrder = ++_zOrder,
							Text = note.Text,
							Font = note.Font.ToFont(),
							ToolTip = toolTip
						};
						// The note keeps its message id, so it is not sent again on save.
						_annotationMessages.Add(newAnnotation.Guid, note.MessageId);
						// The comment icon sits at the note's centre, and the Moving and Resizing
						// handlers keep it there. It is mapped to the same message id as the note.
						if (note.MessageWithComments)
						{
							var imageSize = new SizeF(16, 16);
							additionalAnnotation = new AdditionalImageAnnotation(Images16.AnnotationNoteComments.Image)
							{
								CanMove = false,
								CanResize = false,
								CanMirror = false,
								CanRotate = false,
								Border = false,
								Size = imageSize,
								Location =
									new PointF(newAnnotation.Location.X + newAnnotation.Size.Width/2 - imageSize.Width/2,
										newAnnotation.Location.Y + newAnnotation.Size.Height/2 - imageSize.Height/2),
								ZOrder = ++_zOrder,
								ToolTip = toolTip
							};
							newAnnotation.Moving += (s, e) =>
								additionalAnnotation.Location =
									new PointF(newAnnotation.Location.X + newAnnotation.Size.Width/2 - imageSize.Width/2,
										newAnnotation.Location.Y + newAnnotation.Size.Height/2 - imageSize.Height/2);
							newAnnotation.Resizing += (s, e) =>
								additionalAnnotation.Location =
									new PointF(newAnnotation.Location.X + newAnnotation.Size.Width/2 - imageSize.Width/2,
										newAnnotation.Location.Y + newAnnotation.Size.Height/2 - imageSize.Height/2);
							_annotationMessages.Add(additionalAnnotation.Guid, note.MessageId);
						}
					}
						break;
					case AnnotationType.Markline:
					{
						var mark = (TorviviaMarklineAnnotation) annotation;
						// A markline's start is not clamped, and its end point comes straight from
						// RelWidth and RelHeight.
						var aX = width/100.0*annotation.Appearance.RelX;
						var aY = height/100.0*annotation.Appearance.RelY;
						newAnnotation = new LineAnnotation
						{
							Outline = {Color = mark.Color.ToColor(), Width = mark.LineWidth},
							CanMirror = false,
							CanRotate = false,
							Location = new PointF((float) aX, (float) aY),
							EndPoint = new PointF((float) iconWidth, (float) iconHeight),
							Size = new SizeF((float) Math.Abs(iconWidth), (float) Math.Abs(iconHeight)),
							ZOrder = ++_zOrder
						};
					}
						break;
					case AnnotationType.Highlight:
					{
						var high = (TorviviaHighlightAnnotation) annotation;
						newAnnotation = new HighlightAnnotation
						{
							BackColor = high.Color.ToColor(),
							Border = false,
							CanMirror = false,
							CanRotate = false,
							Location = new PointF((float) relX, (float) relY),
							Size = new SizeF((float) iconWidth, (float) iconHeight),
							ZOrder = ++_zOrder,
							ContextMenuStrip = contextMenuStrip
						};
					}
						break;
				}
				if (newAnnotation != null)
				{
					newAnnotation.Changed += InvokeAnnotationChanged;
					var page = annotation.Appearance.PageNo - 1;
					List<AnnotationBase> existing;
					if (!_annotations.TryGetValue(page, out existing))
						_annotations[page] = existing = new List<AnnotationBase>();
					existing.Add(newAnnotation);
					if (additionalAnnotation != null)
						existing.Add(additionalAnnotation);
				}
			}
			ShowAnnotations(_pageIndex);
			LoadToolbox.InvokeEvent(null);
		}

		/// <summary>
		/// Replaces the page's stored list with whatever the viewer currently holds, word overlays
		/// included.
		/// </summary>
		private void UpdatePageAnnotation(int pageIndex)
		{
			_annotations[pageIndex] = new List<AnnotationBase>();
			_annotations[pageIndex].AddRange(annotationViewer.GetAnnotations());
		}

		/// <summary>
		/// Runs while _pageIndex still holds the old page. The current stamp is moved from the old
		/// page's list to the new one; if the new page has no list, a temporary list shows the
		/// stamp without storing it. The stamp is pulled back inside the image with a 5 pixel
		/// margin, so with an image 1000 wide and a stamp 200 wide, X 900 becomes 795.
		/// </summary>
		private bool ShowAnnotations(int pageIndex)
		{
			if (annotationViewer == null)
				return false;

			List<AnnotationBase> anns;
			if (_currentStampAnnotation != null)
			{
				if (_annotations.TryGetValue(_pageIndex, out anns) && anns.Contains(_currentStampAnnotation))
					anns.Remove(_currentStampAnnotation);

				if (_annotations.TryGetValue(pageIndex, out anns))
					anns.Add(_currentStampAnnotation);
				else
					anns = new List<AnnotationBase>{_currentStampAnnotation};

				float x = annotationViewer.Image.Width - _currentStampAnnotation.Size.Width - 5;
				float y = annotationViewer.Image.Height - _currentStampAnnotation.Size.Height - 5;
				if (_currentStampAnnotation.Location.X > x || _currentStampAnnotation.Location.Y > y)
				{
					_currentStampAnnotation.Location = new PointF(Math.Min(x, _currentStampAnnotation.Location.X),
						Math.Min(y, _currentStampAnnotation.Location.Y));
				}
			}
			else
			{
				if (!_annotations.TryGetValue(pageIndex, out anns))
					return false;
			}

			// Visibility is set while Changed is unhooked, so it does not count as an edit. The
			// method returns true whenever annotations were added.
			foreach (var annotation in anns)
			{
				annotation.Changed -= InvokeAnnotationChanged;
				annotation.Visible = _annotationsVisible;
				annotation.Changed += InvokeAnnotationChanged;
			}
			annotationViewer.AddAnnotationRange(anns.ToArray());
			return true;
		}

		/// <summary>
		/// Toggles visibility on the shown annotations and remembers the state for later pages; the
		/// icon shows the action a click would take.
		/// </summary>
		private void AnnotationsSwitchClick(object sender, EventArgs e)
		{
			_annotationsVisible = !_annotationsVisible;
			foreach (var annotation in annotationViewer.GetAnnotations())
			{
				annotation.Changed -= InvokeAnnotationChanged;
				annotation.Visible = _annotationsVisible;
				annotation.Changed += InvokeAnnotationChanged;
			}
			annotationsSwitch.Image = _annotationsVisible ? Images32.AnnotationOff.Image : Images32.AnnotationOn.Image;

			toolTip.SetToolTip(annotationsSwitch,
				_annotationsVisible
					? ResourceStrings.Get("ImageViewer.AnnotationsInvisible")
					: ResourceStrings.Get("ImageViewer.AnnotationsVisible"));
		}

		/// <summary>
		/// The buttons are visible only when the target page exists, so the index stays in range.
		/// </summary>
		private void PreviousButtonClick(object sender, EventArgs e)
		{
			GoToPage(_pageIndex - 1);
			LoadToolbox.InvokeEvent(sender);
		}

		private void NextButtonClick(object sender, EventArgs e)
		{
			GoToPage(_pageIndex + 1);
			LoadToolbox.InvokeEvent(sender);
		}

		private void AnnotationViewerDoubleClick(object sender, EventArgs e)
		{
			if (CurrentAnnotation != null)
				AnnotationDoubleClick.InvokeEvent(CurrentAnnotation);
		}

		/// <summary>
		/// Delete removes a movable selected annotation, and a stamp only when it is the one being
		/// placed. Escape cancels drawing. PageDown and PageUp stay within the page range. Ctrl+Tab
		/// selects the next annotation and wraps to the first. Arrow keys with a modifier move the
		/// selection, or resize it when Shift is held; Alt sets a step of 1, otherwise the step is
		/// 10. Without a selection the arrow keys scroll by 5 pixels.
		/// </summary>
		private void AnnotationViewerKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				if (annotationViewer.SelectedAnnotation != null && annotationViewer.SelectedAnnotation.CanMove)
				{
					var stamp = annotationViewer.SelectedAnnotation as StampAnnotation;

					if (stamp != null)
					{
						if (_currentStampAnnotation == null || _currentStampAnnotation.Guid != stamp.Guid)
							return;

						CurrentStampDeleted.InvokeEvent(sender);
					}
					// The annotation is unhooked before removal, then the page list is refreshed
					// so the deletion is kept.
					annotationViewer.SelectedAnnotation.Changed -= InvokeAnnotationChanged;
					annotationViewer.RemoveAnnotation(annotationViewer.SelectedAnnotation);
					UpdatePageAnnotation(_pageIndex);
					InvokeAnnotationChanged(sender, EventArgs.Empty);
				}
			}

			if (e.KeyCode == Keys.Escape)
			{
				annotationViewer.CancelAnnotationBuilding();
				_highlightColor = Color.Empty;
				_marklineColor = Color.Empty;
				AnnotationCanceled.InvokeEvent(sender);
			}

			if (e.KeyCode == Keys.Next && _pageIndex < PageCount - 1)
				GoToPage(_pageIndex + 1);

			if (e.KeyCode == Keys.Prior && _pageIndex > 0)
				GoToPage(_pageIndex - 1);

			if (e.KeyCode == Keys.Tab && e.Control)
			{
				if (annotationViewer.SelectedAnnotation == null)
					return;
				// Select the next annotation by using the TAB key.
				bool select = false;
				AnnotationBase currentSelectedAnnotation = annotationViewer.SelectedAnnotation;
				foreach (AnnotationBase annotation in annotationViewer.GetAnnotations())
				{
					if (select)
					{
						annotationViewer.SelectedAnnotation = annotation;
						break;
					}
					if (annotation.Equals(annotationViewer.SelectedAnnotation))
						select = true;
				}

				// Still the same selection after the loop means the last annotation was selected,
				// so selection wraps to the first. If the selection was not found, nothing
				// changes.
				if (currentSelectedAnnotation.Equals(annotationViewer.SelectedAnnotation))
				{
					if (select)
						annotationViewer.SelectedAnnotation = annotationViewer.GetAnnotations()[0];
				}
			}
			else if (e.Control || e.Alt || e.Shift)
			{
				// With Alt+Shift+Right the width grows by 1 and X moves by 0.5, so a resize shifts
				// the location by half the step.
				var zoomBuffer = e.Alt ? 1 : 10;
				switch (e.KeyCode)
				{
					case Keys.Separator:
					case Keys.Oemcomma:
						break;
					case Keys.Up:
						if (annotationViewer.SelectedAnnotation != null)
						{
							if (e.Shift)
							{
								annotationViewer.SelectedAnnotation.Size=new SizeF(annotationViewer.SelectedAnnotation.Size.Width,annotationViewer.SelectedAnnotation.Size.Height - zoomBuffer);
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X,annotationViewer.SelectedAnnotation.Location.Y - zoomBuffer/2.0f);
							}
							else
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X,annotationViewer.SelectedAnnotation.Location.Y - zoomBuffer);
						}
						else 
							annotationViewer.AutoScrollPosition = new Point(-annotationViewer.AutoScrollPosition.X, -annotationViewer.AutoScrollPosition.Y - 5);				
						break;
					case Keys.Down:
						if (annotationViewer.SelectedAnnotation != null)
						{
							if (e.Shift)
							{
								annotationViewer.SelectedAnnotation.Size=new SizeF(annotationViewer.SelectedAnnotation.Size.Width,annotationViewer.SelectedAnnotation.Size.Height + zoomBuffer);
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X,annotationViewer.SelectedAnnotation.Location.Y + zoomBuffer/2.0f);
							}
							else
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X,annotationViewer.SelectedAnnotation.Location.Y + zoomBuffer);
						}
						else
							annotationViewer.AutoScrollPosition = new Point(-annotationViewer.AutoScrollPosition.X, -annotationViewer.AutoScrollPosition.Y + 5);
						break;
					case Keys.Left:
						if (annotationViewer.SelectedAnnotation != null)
						{
							if (e.Shift)
							{
								annotationViewer.SelectedAnnotation.Size=new SizeF(annotationViewer.SelectedAnnotation.Size.Width - zoomBuffer,annotationViewer.SelectedAnnotation.Size.Height);
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X - zoomBuffer/2.0f,annotationViewer.SelectedAnnotation.Location.Y);
							}
							else
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X - zoomBuffer,annotationViewer.SelectedAnnotation.Location.Y);
						}
						else
							annotationViewer.AutoScrollPosition = new Point(-annotationViewer.AutoScrollPosition.X - 5, -annotationViewer.AutoScrollPosition.Y);
						break;
					case Keys.Right:
						if (annotationViewer.SelectedAnnotation != null)
						{
							if (e.Shift)
							{
								annotationViewer.SelectedAnnotation.Size=new SizeF(annotationViewer.SelectedAnnotation.Size.Width + zoomBuffer,annotationViewer.SelectedAnnotation.Size.Height);
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X + zoomBuffer/2.0f,annotationViewer.SelectedAnnotation.Location.Y);
							}
							else
								annotationViewer.SelectedAnnotation.Location=new PointF(annotationViewer.SelectedAnnotation.Location.X + zoomBuffer,annotationViewer.SelectedAnnotation.Location.Y);
						}
                        else
						    annotationViewer.AutoScrollPosition = new Point(-annotationViewer.AutoScrollPosition.X + 5, -annotationViewer.AutoScrollPosition.Y);
						break;
					case Keys.Add:
					case Keys.Oemplus:
						ZoomIn();
						break;
					case Keys.Subtract:
					case Keys.OemMinus:
						ZoomOut();
						break;
				}
			}
		}

		private void CopyMenuItemClick(object sender, EventArgs e)
		{
			CopyLastHighlightedWord();
		}

		private void AnnotationViewerCopyKeyPressed(object sender, KeyEventArgs e)
		{
			CopyLastHighlightedWord();
		}

		/// <summary>
		/// Copies only the last hovered word, not the whole HighlightedWord.
		/// </summary>
		private void CopyLastHighlightedWord()
		{
			if (!_lastWord.IsNullOrEmpty())
				Clipboard.SetText(_lastWord);
		}

		/// <summary>
		/// Accepts only TorviviaStamp data and shows the link effect.
		/// </summary>
		private void AnnotationViewerDragEnterAndOver(object sender, DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(TorviviaStamp)))
				e.Effect = DragDropEffects.Link;
		}

		/// <summary>
		/// Converts the drop point to viewer coordinates and scales it by the ratio of image size
		/// to viewer size, ignoring zoom and scroll. With a viewer 500 wide and an image 1000 wide,
		/// x 100 becomes 200.
		/// </summary>
		private void AnnotationViewerDragDrop(object sender, DragEventArgs e)
		{
			var stamp = e.Data.GetData(typeof(TorviviaStamp)) as TorviviaStamp;
			if (stamp != null && _stampContent != null)
			{
				Point point = annotationViewer.PointToClient(new Point(e.X, e.Y));
				_stampContent(stamp, point.X * annotationViewer.Image.Width / annotationViewer.Width,
					point.Y * annotationViewer.Image.Height / annotationViewer.Height);
			}
		}

		/// <summary>
		/// Clicking again starts another annotation with the remembered color, which gives the
		/// repeated drawing started by BuildHighlight or BuildMarkline.
		/// </summary>
		private void AnnotationViewerClick(object sender, EventArgs e)
		{
			if (!_highlightColor.IsEmpty)
				BuildHighlight(_highlightColor);

			if (!_marklineColor.IsEmpty)
				BuildMarkline(_marklineColor, ImageAnnotationLineWidth.Normal.GetLineWidth());
		}

		/// <summary>
		/// Clears the remembered colors so clicks stop starting new annotations, then tells the
		/// host to deselect.
		/// </summary>
		public void ChangeMode(object sender)
		{
			_highlightColor = Color.Empty;
			_marklineColor = Color.Empty;
			DeselectAnnotation.InvokeEvent(sender);
		}

		private void AnnotationViewerAnnotationBuildingFinished(object sender, AnnotationBuildingEventArgs e)
		{
			InvokeAnnotationChanged(this, EventArgs.Empty);
		}

		#endregion

		#region Designer

		/// <summary>
		/// The viewer's built-in cut, delete, insert and select-all shortcuts are set to
		/// Shortcut.None, leaving Delete to AnnotationViewerKeyDown.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			RotationAssistant rotationAssistant = new RotationAssistant();
			toolTip = new ToolTip(components);
			annotationViewer = new VintaAnnotationViewer();
			nextButton = new TransparentButton();
			annotationsSwitch = new TransparentButton();
			previousButton = new TransparentButton();
			copyMenuItem = new ToolStripMenuItem();
			contextMenuStrip = new ContextMenuStrip(components);
			contextMenuStrip.SuspendLayout();
			SuspendLayout();
			// 
			// annotationViewer
			// 
			annotationViewer.AllowDrop = true;
			annotationViewer.AnnotationsBoundingRect = new Rectangle(0, 0, 0, 0);
			annotationViewer.AutoScroll = true;
			annotationViewer.BackColor = Color.LightGray;
			annotationViewer.Dock = DockStyle.Fill;
			annotationViewer.IsAnnotationsBoundingRectEnabled = true;
			annotationViewer.Location = new Point(0, 0);
			annotationViewer.MaxThreadsForRendering = 4;
			annotationViewer.Name = "annotationViewer";
			rotationAssistant.BackColor = Color.FromArgb(100, 80, 200, 80);
			rotationAssistant.SegmentBorderColor = Color.FromArgb(100, 200, 0, 0);
			annotationViewer.RotationAssistant = rotationAssistant;
			annotationViewer.SelectedAnnotation = null;
			annotationViewer.ShortcutCut = Shortcut.None;
			annotationViewer.ShortcutDelete = Shortcut.None;
			annotationViewer.ShortcutInsert = Shortcut.None;
			annotationViewer.ShortcutSelectAll = Shortcut.None;
			annotationViewer.Size = new Size(120, 240);
			annotationViewer.SizeMode = ImageSizeMode.FitToClient;
			annotationViewer.TabIndex = 0;
			annotationViewer.Text = "annotationViewer1";
			annotationViewer.AnnotationBuildingFinished += AnnotationViewerAnnotationBuildingFinished;
			annotationViewer.CopyKeyPressed += AnnotationViewerCopyKeyPressed;
			annotationViewer.Click += AnnotationViewerClick;
			annotationViewer.DragDrop += AnnotationViewerDragDrop;
			annotationViewer.DragEnter += AnnotationViewerDragEnterAndOver;
			annotationViewer.DragOver += AnnotationViewerDragEnterAndOver;
			annotationViewer.DoubleClick += AnnotationViewerDoubleClick;
			annotationViewer.KeyDown += AnnotationViewerKeyDown;
			// 
			// nextButton
			// 
			nextButton.Anchor = AnchorStyles.Right;
			nextButton.FocusedBackColor = Color.Transparent;
			nextButton.Height = 38;
			nextButton.Image = DefaultImage32.NavigateRight;
			nextButton.Location = new Point(64, 101);
			nextButton.Margin = new Padding(0);
			nextButton.Name = "nextButton";
			nextButton.TabIndex = 0;
			nextButton.UseVisualStyleBackColor = true;
			nextButton.Visible = false;
			nextButton.Width = 38;
			nextButton.Click += NextButtonClick;
			// 
			// annotationsSwitch
			// 
			annotationsSwitch.FocusedBackColor = Color.Transparent;
			annotationsSwitch.Height = 38;
			annotationsSwitch.Image = DefaultImage32.AnnotationOff;
			annotationsSwitch.ImageAlign = ContentAlignment.TopLeft;
			annotationsSwitch.Location = new Point(0, 0);
			annotationsSwitch.Margin = new Padding(0);
			annotationsSwitch.Name = "annotationsSwitch";
			annotationsSwitch.TabIndex = 0;
			annotationsSwitch.UseVisualStyleBackColor = true;
			annotationsSwitch.Width = 38;
			annotationsSwitch.Click += AnnotationsSwitchClick;
			// 
			// previousButton
			// 
			previousButton.Anchor = AnchorStyles.Left;
			previousButton.FocusedBackColor = Color.Transparent;
			previousButton.Height = 38;
			previousButton.Image = DefaultImage32.NavigateLeft;
			previousButton.Location = new Point(0, 101);
			previousButton.Margin = new Padding(0);
			previousButton.Name = "previousButton";
			previousButton.TabIndex = 0;
			previousButton.UseVisualStyleBackColor = true;
			previousButton.Visible = false;
			previousButton.Width = 38;
			previousButton.Click += PreviousButtonClick;
			// 
			// copyMenuItem
			// 
			copyMenuItem.Name = "copyMenuItem";
			copyMenuItem.Size = new Size(121, 22);
			copyMenuItem.Text = "Kopieren";
			copyMenuItem.Click += CopyMenuItemClick;
			// 
			// contextMenuStrip
			// 
			contextMenuStrip.Items.AddRange(new ToolStripItem[] {copyMenuItem});
			contextMenuStrip.Name = "contextMenuStrip";
			contextMenuStrip.Size = new Size(122, 26);
			// 
			// ImageEditor
			// 
			BackColor = Color.LightGray;
			Controls.Add(nextButton);
			Controls.Add(annotationsSwitch);
			Controls.Add(previousButton);
			Controls.Add(annotationViewer);
			Name = "ImageEditor";
			Size = new Size(120, 240);
			contextMenuStrip.ResumeLayout(false);
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

		#region Nested Types
		
		/// <summary>
		/// Base of stamps and comment icons, whose image is given to the annotation.
		/// SetAnnotationsChangeModus leaves these untouched.
		/// </summary>
		private abstract class ImageAnnotation : EmbeddedImageAnnotation
		{
			protected ImageAnnotation(Image img)
				: base(new VintasoftImage(img, true))
			{
			}
		}

		/// <summary>
		/// Comment icon placed on a note. It is excluded when converting annotations for saving.
		/// </summary>
		private sealed class AdditionalImageAnnotation : ImageAnnotation
		{
			public AdditionalImageAnnotation(Image img)
				: base(img)
			{
			}
		}

		private sealed class StampAnnotation : ImageAnnotation
		{
			public StampAnnotation(Image img)
				: base(img)
			{
			}
		}

		/// <summary>
		/// Word overlay that cannot be moved or changed and sits on top. It is found by type for
		/// removal and skipped when saving.
		/// </summary>
		private sealed class WordHighlightAnnotation : EmbeddedImageAnnotation
		{
			public WordHighlightAnnotation(VintasoftImage image)
				: base(image)
			{
				CanMirror = false;
				CanRotate = false;
				CanResize = false;
				CanMove = false;
				ZOrder = int.MaxValue;
				Border = false;
			}
		}

		#endregion
	}
}
