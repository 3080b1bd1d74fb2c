/*
 * Supplies one shared transparent square image per requested size. Each image is created on the
 * first request for its size and kept in a static dictionary guarded by a lock, so later requests
 * for that size return the same instance. These images have no folder on disk, so both folder
 * properties throw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed class EmptyImage : ImageBase
	{
		private EmptyImage([NotNull] MemCachedImage memCachedImage, [NotNull] string key) : base(memCachedImage, key)
		{
		}
		protected override string ImageFolder { get { throw new InvalidOperationException(); } }
		protected override string FolderName { get { throw new InvalidOperationException(); } }
		private static readonly object Sync = new object();
		private static readonly Dictionary<Size, EmptyImage> Cache = new Dictionary<Size, EmptyImage>();
		/// <summary>
		/// Only square sizes are exposed, so a request for 16 becomes a 16 by 16 Size and cache
		/// key.
		/// </summary>
		public static EmptyImage Get(int size)
		{
			return Get(new Size(size, size));
		}
		private static EmptyImage Get(Size size)
		{
			lock (Sync)
			{
				EmptyImage image;
				if (!Cache.TryGetValue(size, out image))
				{
					string key = "Empty image " + size;
					// The using disposes the temporary bitmap once MemCachedImage.Get has
					// returned.
					using(var bmp = ImageExtensions.ToImage(Color.Transparent, size))
						Cache[size] = image = new EmptyImage(MemCachedImage.Get(bmp, key, ImageFormat.Png, false), key);
				}
				return image;
			}
		}
	}
}
