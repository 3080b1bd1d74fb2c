// Stand-in for the Vintasoft imaging SDK, which can't be had here: only the members the client calls.
// An image is a System.Drawing bitmap.
using System;
using System.Drawing;

namespace Vintasoft.Imaging
{
	public class VintasoftImage
	{
		/// <param name="image">The picture to show.</param>
		/// <param name="copy">True to keep a private copy, false to work on the given bitmap itself.</param>
		public VintasoftImage(Image image, bool copy)
		{
			if (image == null)
				throw new ArgumentNullException(nameof(image));
			CurrentBitmap = !copy && image is Bitmap bitmap ? bitmap : new Bitmap(image);
		}

		public Bitmap CurrentBitmap { get; }

		public int Width => CurrentBitmap.Width;

		public int Height => CurrentBitmap.Height;

		/// <summary>Turns the image clockwise by a multiple of 90 degrees.</summary>
		public void Rotate(float angle)
		{
			if (angle % 90 != 0)
				throw new ArgumentOutOfRangeException(nameof(angle), "Only multiples of 90 degrees are supported.");
			var quarterTurns = ((int) (angle / 90) % 4 + 4) % 4;
			CurrentBitmap.RotateFlip(quarterTurns == 1 ? RotateFlipType.Rotate90FlipNone
				: quarterTurns == 2 ? RotateFlipType.Rotate180FlipNone
				: quarterTurns == 3 ? RotateFlipType.Rotate270FlipNone : RotateFlipType.RotateNoneFlipNone);
		}
	}

	/// <summary>Where a viewer shows its image.</summary>
	public class ImageViewerState
	{
		internal ImageViewerState(RectangleF imageRectInViewer)
		{
			ImageRectInViewer = imageRectInViewer;
		}

		/// <summary>The displayed image, in the viewer's client coordinates.</summary>
		public RectangleF ImageRectInViewer { get; }
	}

	public enum ImageSizeMode
	{
		/// <summary>The whole image fits the viewer.</summary>
		FitToClient,
		/// <summary>The image is shown at the viewer's Zoom.</summary>
		ZoomIn
	}

	/// <summary>
	/// Licence registration of the SDK. The stand-in needs no licence, so it accepts the calls and
	/// keeps nothing; it makes no licence of the client pass.
	/// </summary>
	public static class ImagingGlobalSettings
	{
		public static void RegisterImaging(string user, string email, string key)
		{
		}

		public static void RegisterAnnotation(string key)
		{
		}
	}
}
