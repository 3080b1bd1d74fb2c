/*
 * Image helpers that scale an image so its longer side matches a given size and return it as PNG
 * data, and that draw a 128-pixel placeholder avatar from a name's initials on a random
 * background.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using JetBrains.ReSharper.Annotations;
using ZALVITRO.Utilities;

namespace NorvaRel
{
	public static class ImageTool
	{
		[ContractAnnotation("img:null=>halt; =>canbenull")]
		public static Stream ResizedImageStream([NotNull] Image img, Int32 size)
		{
			Size newSize;
			return ResizedImageStream(img, size, out newSize);
		}

		[ContractAnnotation("img:null=>halt; =>canbenull")]
		public static Stream ResizedImageStream([NotNull] Image img, Int32 size, out Size newSize)
		{
			if (img == null)
				throw new ArgumentNullException("img");
			if (size <= 0)
				throw new ArgumentOutOfRangeException("size");

			Int32 newWidth, newHeight;
			var width = img.Width;
			var height = img.Height;
			// The longer side becomes size and the other keeps the aspect ratio; for example
			// 800x600 at size 200 gives 200x150, and Max keeps at least one pixel.
			if (width >= height)
			{
				newHeight = Math.Max(1, (Int32)Math.Round((Double)height * size / width));
				newWidth = size;
			}
			else
			{
				newWidth = Math.Max(1, (Int32)Math.Round((Double)width * size / height));
				newHeight = size;
			}
			newSize = new Size(newWidth, newHeight);
			using (var resized = new Bitmap(newWidth, newHeight))
			{
				using (var g = Graphics.FromImage(resized))
				{
					g.InterpolationMode = InterpolationMode.HighQualityBicubic;
					g.DrawImage(img, 0, 0, newWidth, newHeight);
				}
				try
				{
					// An encoding failure returns null rather than throwing, so callers must check
					// the stream.
					return ZALVITRO.Utilities.ImageTool.SaveToMemoryStream(resized, ImageFormat.Png, size * 400);
				}
				catch
				{
					return null;
				}
			}
		}

		[ContractAnnotation("img:null=>halt; =>canbenull")]
		public static Image ResizeImage([NotNull] this Image img, Int32 size)
		{
			return ResizedImageStream(img, size).ToImage();
		}

		[ContractAnnotation("null=>halt; =>notnull")]
		public static Image GetRandomImage([NotNull] String text)
		{
			if (text == null)
				throw new ArgumentNullException("text");

			var rnd = new Random();

			// Text under three characters is used whole, one word gives its first two characters,
			// and more words give the first letters of the first two; for example 'red fox' gives
			// 'rf'.
			var letters = String.Empty;
			if (text.Length < 3)
				letters = text;
			else
			{
				var words = text.Split(' '.WrapInArray(), StringSplitOptions.RemoveEmptyEntries);
				if (words.Length < 2)
					letters = text.Substring(0, 2);
				else
				{
					for (var i = 0; i < 2; i++)
						letters += words[i].Substring(0, 1);
				}
			}

			Bitmap result = null;
			try
			{
				result = new Bitmap(128, 128);
				using (var g = Graphics.FromImage(result))
				{
					// Each channel is from 10 to 239; a channel sum under 500 gets white text, and
					// a lighter background gets black text.
					var color = Color.FromArgb(rnd.Next(10, 240), rnd.Next(10, 240), rnd.Next(10, 240));
					g.FillRectangle(color, 128, 128, 0, 0);
					using (var font = new Font(FontFamily.GenericSansSerif, 42))
					using (var brush = new SolidBrush(color.B + color.G + color.R < 500 ? Color.White : Color.Black))
					{
						g.DrawString(letters, font, brush, 8, 48);
					}
				}
			}
			catch
			{
				// The half-built bitmap is released before the exception goes on to the caller.
				result.TryDispose();
				throw;
			}
			return result;
		}
	}
}
