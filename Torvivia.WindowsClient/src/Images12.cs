/*
 * Defines the named 12 by 12 icons as static instances. Each one pairs a file name with a getter
 * for a built-in fallback bitmap, and the private constructor adds each to a shared list as it is
 * constructed. Instances made through the public constructor from an in-memory image are not added
 * to that list. The List property builds a new ImageList from the listed icons on every read, so
 * each caller gets its own list.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed class Images12 : ImageBase
	{
		private static readonly object AllImagesSync = new object();
		/// <summary>
		/// Filled only by the private constructor, so it holds the static icons below in
		/// declaration order.
		/// </summary>
		private static readonly List<Images12> AllImages = new List<Images12>(14);

		private Images12(string filename, [NotNull] Func<Bitmap> getResourceImage) : base(filename, getResourceImage, ".png")
		{
			AllImages.Add(this);
		}

		public Images12([NotNull] MemCachedImage memCachedImage, string key) : base(memCachedImage, key)
		{
		}

		/// <summary>
		/// Icon files are looked up in the 12 subfolder of the application images path.
		/// </summary>
		protected override string ImageFolder { get { return Path.Combine(AppGlobal.ImagesPath, "12"); } }
		protected override string FolderName { get { return "12x12"; } }

		public static readonly Images12 ArrowDown = new Images12("arrow_down", () => DefaultImage12.ArrowDown);
		public static readonly Images12 ArrowUp = new Images12("arrow_up", () => DefaultImage12.ArrowUp);
		public static readonly Images12 Cancel = new Images12("cancel", () => DefaultImage12.Cancel);
		public static readonly Images12 CubeBlue = new Images12("cube_blue", () => DefaultImage12.CubeBlue);
		public static readonly Images12 CubeGreen = new Images12("cube_green", () => DefaultImage12.CubeGreen);
		public static readonly Images12 CubeGrey = new Images12("cube_grey", () => DefaultImage12.CubeGrey);
		public static readonly Images12 CubeYellow = new Images12("cube_yellow", () => DefaultImage12.CubeYellow);
		public static readonly Images12 Empty = new Images12("empty", () => DefaultImage12.Empty);
		public static readonly Images12 Play = new Images12("play", () => DefaultImage12.Play);
		public static readonly Images12 Properties = new Images12("properties", () => DefaultImage12.Properties);
		public static readonly Images12 Reset = new Images12("reset", () => DefaultImage12.Reset);
		public static readonly Images12 RubberStamp = new Images12("rubberstamp", () => DefaultImage12.RubberStamp);
		public static readonly Images12 Topic = new Images12("topic", () => DefaultImage12.Topic);
		internal static ImageList List
		{
			get
			{
				// Matches the 12 by 12 icon size, and White pixels are drawn as transparent.
				var list = new ImageList
				{
					ColorDepth = ColorDepth.Depth32Bit,
					ImageSize = new Size(12, 12),
					TransparentColor = Color.White
				};
				// The shared list is copied while holding its lock, and images keep declaration
				// order, so ArrowDown comes first.
				lock (AllImagesSync)
					list.AddRange(AllImages);
				return list;
			}
		}
	}
}
