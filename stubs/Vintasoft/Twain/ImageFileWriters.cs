// Stand-in for the Vintasoft TWAIN SDK's file encoders, which can't be had here: they add a scanned page to a
// multi-page TIFF (uncompressed, 1-bit black and white or 8-bit grey) or to a simple PDF of JPEG pages.
// System.Drawing on Mono cannot add frames to a TIFF, so both files are written here.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace Vintasoft.Twain
{
	internal static class ImageFileWriters
	{
		/// <summary>Appends the page as a new image directory and links the last directory of the file to it.</summary>
		internal static void AddTiffPage(Stream stream, Bitmap bitmap, PixelType pixelType)
		{
			var writer = new BinaryWriter(stream, Encoding.ASCII, true);
			long link = 4;
			if (stream.Length == 0)
			{
				stream.Position = 0;
				writer.Write(new[] {(byte) 'I', (byte) 'I'});
				writer.Write((ushort) 42);
				writer.Write(0u);
			}
			else
			{
				var reader = new BinaryReader(stream, Encoding.ASCII, true);
				stream.Position = link;
				uint next;
				while ((next = reader.ReadUInt32()) != 0)
				{
					stream.Position = next;
					stream.Position = link = next + 2 + reader.ReadUInt16() * 12L;
				}
			}

			var bw = pixelType == PixelType.BW;
			var data = GetPixels(bitmap, bw);
			stream.Position = stream.Length;
			var dataOffset = (uint) stream.Position;
			writer.Write(data);
			if (stream.Position % 2 == 1)
				writer.Write((byte) 0);
			var directory = (uint) stream.Position;
			const ushort shortType = 3, longType = 4, rationalType = 5;
			var entries = new[]
			{
				new uint[] {256, longType, (uint) bitmap.Width},
				new uint[] {257, longType, (uint) bitmap.Height},
				new uint[] {258, shortType, bw ? 1u : 8u},
				new uint[] {259, shortType, 1}, // no compression
				new uint[] {262, shortType, bw ? 0u : 1u}, // black and white: 0 is white; grey: 0 is black
				new uint[] {273, longType, dataOffset},
				new uint[] {277, shortType, 1},
				new uint[] {278, longType, (uint) bitmap.Height},
				new uint[] {279, longType, (uint) data.Length},
				new uint[] {282, rationalType, directory + 2 + 12 * 12 + 4},
				new uint[] {283, rationalType, directory + 2 + 12 * 12 + 12},
				new uint[] {296, shortType, 2} // inches
			};
			writer.Write((ushort) entries.Length);
			foreach (var entry in entries)
			{
				writer.Write((ushort) entry[0]);
				writer.Write((ushort) entry[1]);
				writer.Write(1u);
				if (entry[1] == shortType)
				{
					writer.Write((ushort) entry[2]);
					writer.Write((ushort) 0);
				}
				else
					writer.Write(entry[2]);
			}
			writer.Write(0u);
			writer.Write((uint) Math.Round(bitmap.HorizontalResolution));
			writer.Write(1u);
			writer.Write((uint) Math.Round(bitmap.VerticalResolution));
			writer.Write(1u);
			stream.Position = link;
			writer.Write(directory);
			writer.Flush();
		}

		/// <summary>The rows of the page, 1 bit (1 is black) or 8 bits (grey level) per pixel.</summary>
		private static byte[] GetPixels(Bitmap bitmap, bool bw)
		{
			var rowLength = bw ? (bitmap.Width + 7) / 8 : bitmap.Width;
			var result = new byte[rowLength * bitmap.Height];
			var bits = bitmap.LockBits(new Rectangle(Point.Empty, bitmap.Size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			try
			{
				var row = new byte[bitmap.Width * 3];
				for (var y = 0; y < bitmap.Height; y++)
				{
					Marshal.Copy(bits.Scan0 + y * bits.Stride, row, 0, row.Length);
					for (var x = 0; x < bitmap.Width; x++)
					{
						// The row holds blue, green, red.
						var grey = (byte) ((row[3 * x] * 114 + row[3 * x + 1] * 587 + row[3 * x + 2] * 299) / 1000);
						if (!bw)
							result[y * rowLength + x] = grey;
						else if (grey < 128)
							result[y * rowLength + x / 8] |= (byte) (0x80 >> (x % 8));
					}
				}
			}
			finally
			{
				bitmap.UnlockBits(bits);
			}
			return result;
		}

		private sealed class PdfPage
		{
			public byte[] Jpeg;
			public int Width, Height;
			public string PointsWide, PointsHigh;
		}

		/// <summary>Writes the stream anew as a PDF of its earlier pages (written here before) and this one.</summary>
		internal static void AddPdfPage(Stream stream, Bitmap bitmap)
		{
			var pages = ReadPdfPages(stream);
			using (var jpeg = new MemoryStream())
			{
				bitmap.Save(jpeg, ImageFormat.Jpeg);
				pages.Add(new PdfPage
				{
					Jpeg = jpeg.ToArray(),
					Width = bitmap.Width,
					Height = bitmap.Height,
					PointsWide = Number(bitmap.Width * 72 / bitmap.HorizontalResolution),
					PointsHigh = Number(bitmap.Height * 72 / bitmap.VerticalResolution)
				});
			}

			stream.SetLength(0);
			var offsets = new List<long>();
			void Write(string text)
			{
				var bytes = Encoding.ASCII.GetBytes(text);
				stream.Write(bytes, 0, bytes.Length);
			}
			void WriteObject(string dictionary, byte[] data = null)
			{
				offsets.Add(stream.Position);
				Write($"{offsets.Count} 0 obj\n{dictionary}\n");
				if (data != null)
				{
					Write("stream\n");
					stream.Write(data, 0, data.Length);
					Write("\nendstream\n");
				}
				Write("endobj\n");
			}

			Write("%PDF-1.4\n");
			WriteObject("<< /Type /Catalog /Pages 2 0 R >>");
			WriteObject($"<< /Type /Pages /Kids [{string.Join(" ", pages.Select((p, i) => $"{3 + 3 * i} 0 R"))}] /Count {pages.Count} >>");
			foreach (var page in pages)
			{
				var number = offsets.Count + 1;
				WriteObject($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {page.PointsWide} {page.PointsHigh}] " +
				            $"/Resources << /XObject << /Im0 {number + 1} 0 R >> >> /Contents {number + 2} 0 R >>");
				WriteObject($"<< /Type /XObject /Subtype /Image /Width {page.Width} /Height {page.Height} /ColorSpace /DeviceRGB " +
				            $"/BitsPerComponent 8 /Filter /DCTDecode /Length {page.Jpeg.Length} >>", page.Jpeg);
				var content = Encoding.ASCII.GetBytes($"q {page.PointsWide} 0 0 {page.PointsHigh} 0 0 cm /Im0 Do Q");
				WriteObject($"<< /Length {content.Length} >>", content);
			}
			var xref = stream.Position;
			Write($"xref\n0 {offsets.Count + 1}\n0000000000 65535 f \n");
			foreach (var offset in offsets)
				Write($"{offset:D10} 00000 n \n");
			Write($"trailer\n<< /Size {offsets.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
			stream.Flush();
		}

		/// <summary>The pages of a PDF that AddPdfPage wrote; none for an empty stream.</summary>
		private static List<PdfPage> ReadPdfPages(Stream stream)
		{
			var pages = new List<PdfPage>();
			if (stream.Length == 0)
				return pages;
			var bytes = new byte[stream.Length];
			stream.Position = 0;
			for (var read = 0; read < bytes.Length;)
				read += stream.Read(bytes, read, bytes.Length - read);
			// Latin-1 maps each byte to one char, so match positions are byte offsets.
			var text = Encoding.GetEncoding(28591).GetString(bytes);
			var boxes = Regex.Matches(text, @"/MediaBox \[0 0 ([\d.]+) ([\d.]+)\]");
			var images = Regex.Matches(text, @"/Width (\d+) /Height (\d+) /ColorSpace /DeviceRGB /BitsPerComponent 8 /Filter /DCTDecode /Length (\d+) >>\nstream\n");
			for (var i = 0; i < images.Count; i++)
			{
				var jpeg = new byte[int.Parse(images[i].Groups[3].Value)];
				Array.Copy(bytes, images[i].Index + images[i].Length, jpeg, 0, jpeg.Length);
				pages.Add(new PdfPage
				{
					Jpeg = jpeg,
					Width = int.Parse(images[i].Groups[1].Value),
					Height = int.Parse(images[i].Groups[2].Value),
					PointsWide = boxes[i].Groups[1].Value,
					PointsHigh = boxes[i].Groups[2].Value
				});
			}
			return pages;
		}

		private static string Number(float value)
		{
			return value.ToString("0.##", CultureInfo.InvariantCulture);
		}
	}
}
