/*
 * A viewer that chooses, on each mouse press, between panning and selecting or moving annotations,
 * and guards every read or change of the first annotation collection with one lock. A double-click
 * while an annotation is being built ends the building, drops tiny annotations and lets a parent
 * ImageEditor switch mode. Mouse moves always go to a parent ImageEditor, and the base move
 * handling then runs only with Ctrl held or OCR off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;
using Vintasoft.Annotation;
using Vintasoft.Imaging.VisualTools;
using SelectionMode = Vintasoft.Annotation.SelectionMode;

namespace Torvivia.WindowsClient
{
	public class VintaAnnotationViewer : AnnotationViewer
	{
		/// <summary>
		/// Static, so annotation calls on all viewer instances wait on the same lock.
		/// </summary>
		private static readonly object AnnotationLock = new object();

		public VintaAnnotationViewer()
		{
		}

		public bool OcrEnabled { private get; set; }

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// is annotation active
			if (IsAnnotationBuilding && e.Clicks == 2) {
				CancelAnnotationBuilding();
				// delete annotation if it's too small
				var annotations = GetAnnotations();
				// Only with two or more annotations: a lone annotation is kept even if it is tiny.
				if (annotations.Length >= 2) {
					// Walks the snapshot from the last index down, removing those no larger than 1
					// by 1.
					var i = annotations.Length;
					while (--i >= 0) {
						SelectedAnnotation = annotations[i];
						if (SelectedAnnotation.Size.Height <= 1 && SelectedAnnotation.Size.Width <= 1)
							RemoveAnnotation(SelectedAnnotation);
					}
				}

				var imageEditor = Parent as ImageEditor;
				if (imageEditor != null)
					imageEditor.ChangeMode(this);
			}
			if (!IsAnnotationBuilding) {
				SelectionMode = SelectionMode.AnnotationSelection;
				try {
					// location of the mouse pointer
					var mouseLocation = PointToImageF(new System.Drawing.PointF(e.X, e.Y));
					// copy of list with annotations
					var annotationsCopy = new List<AnnotationBase>(Annotations[0].ToArray());
					foreach (var annotation in annotationsCopy) {
						var annotationType = annotation as LineAnnotation;
						var isLineAnnotation = annotationType != null;
						// For a line, the left edge is the start X, or start plus EndPoint.X when
						// EndPoint.X is not positive; other annotations treat Location as the
						// centre. Location.X 100 and width 40 give 100 - 20 - 5 = 75.
						var annotationX = (isLineAnnotation
											   ? (annotationType.EndPoint.X > 0 ? annotation.Location.X : (annotation.Location.X + annotationType.EndPoint.X))
											   : annotation.Location.X - annotation.Size.Width / 2) - 5;
						var annotationY = (isLineAnnotation
											   ? (annotationType.EndPoint.Y > 0 ? annotation.Location.Y : (annotation.Location.Y + annotationType.EndPoint.Y))
											   : annotation.Location.Y - annotation.Size.Height / 2) - 5;
						// These hold right and bottom edges, not sizes: 75 + 40 + 10 = 125, five
						// past the centred box's edge at 120.
						var annotationWidth = annotationX + annotation.Size.Width + 10;
						var annotationHeight = annotationY + annotation.Size.Height + 10;

						// if cursor is inside annotation
						if (mouseLocation.X >= annotationX && mouseLocation.X <= annotationWidth && mouseLocation.Y >= annotationY && mouseLocation.Y <= annotationHeight) {
							SelectionMode = SelectionMode.AnnotationMovement;
							break;
						}
					}

					// No annotation was hit, so the press pans the image.
					if (SelectionMode == SelectionMode.AnnotationSelection)
						VisualTool = new PanTool();
					else {
						var selectionTool = new RectangularSelectionToolWithCopyPaste {
							ActionCursor = Cursors.Arrow
						};
						VisualTool = selectionTool;
					}
				} catch (InvalidOperationException) {
				}
			}
			base.OnMouseDown(e);
		}

		public void AddAnnotation(AnnotationBase annotation)
		{
			lock (AnnotationLock) {
				if (Annotations[0] != null)
					Annotations[0].Add(annotation);
			}
		}

		public void AddAnnotationRange(AnnotationBase[] annotations)
		{
			lock (AnnotationLock) {
				if (Annotations[0] != null)
					Annotations[0].AddRange(annotations);
			}
		}

		public void RemoveAnnotation(AnnotationBase annotation)
		{
			lock (AnnotationLock) {
				if (annotation != null && Annotations[0] != null)
					Annotations[0].Remove(annotation);
			}
		}

		[NotNull]
		public AnnotationBase[] GetAnnotations()
		{
			lock (AnnotationLock) {
				// A null collection list yields an empty array, never null.
				return Annotations == null ? ZALVITRO.Utilities.Empty<AnnotationBase>.Array : Annotations[0].ToArray();
			}
		}

		public void ClearAnnotations()
		{
			lock (AnnotationLock) {
				if (Annotations != null && Annotations[0] != null)
					Annotations[0].Clear();
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			var imageEditor = Parent as ImageEditor;
			if (imageEditor != null) {
				imageEditor.ImageEditorMouseMove(this, e);
				// With OCR on, base move handling needs Ctrl held.
				if (ModifierKeys.HasFlag(Keys.Control) || !OcrEnabled) { 
					base.OnMouseMove(e);
				}
			}
			else {
				base.OnMouseMove(e);
			}

		}
	}
}
