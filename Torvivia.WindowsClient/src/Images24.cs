/*
 * Defines a closed set of 24-pixel image entries for item and presence states, each a shared
 * static instance built from a file name and a delegate that returns a built-in DefaultImage24
 * bitmap. The private constructor hands the name, delegate and a fixed ".png" extension to
 * ImageBase. The overridden ImageFolder and FolderName give ImageBase the size-specific folder
 * values.
 */
#region Using Directives

using System;
using System.Drawing;
using System.IO;

using JetBrains.ReSharper.Annotations;

#endregion

namespace Torvivia.WindowsClient
{
	/// <summary>
	/// Represents the type of image for each item state.
	/// </summary>
	public sealed class Images24 : ImageBase
	{
		#region Private Class Methods

		/// <summary>
		/// Private, so instances can only be made inside this class; every entry gets the ".png"
		/// extension.
		/// </summary>
		private Images24(string filename,
						 [NotNull] Func<Bitmap> getResourceImage) : base(filename, getResourceImage, ".png") { }

		#endregion //Private Class Methods



		#region Private Class Properties

		/// <summary>
		/// Gets the image folder path for images with this size.
		/// </summary>
		protected override string ImageFolder
		{
			get
			{
				// Yields a subfolder named 24 under AppGlobal.ImagesPath, e.g. Images plus 24
				// gives Images\24.
				return Path.Combine(AppGlobal.ImagesPath, "24");
			}
		}

		/// <summary>
		/// Gets the folder name in the depot for these images.
		/// </summary>
		protected override string FolderName
		{
			get
			{
				// Differs from the local folder name "24", so the two values are not
				// interchangeable.
				return "24x24";
			}
		}

		#endregion //Private Class Properties



		#region Public Class Properties

		/// <summary>
		/// The file name carries no extension, e.g. "anchor" with ".png" added by the constructor.
		/// </summary>
		public static readonly Images24 Anchor = new Images24("anchor", delegate
		{
			return DefaultImage24.Anchor;
		});
		public static readonly Images24 Archived = new Images24("archived", delegate
		{
			return DefaultImage24.Archived;
		});
		public static readonly Images24 ArchivedEnd = new Images24("archived_end", delegate
		{
			return DefaultImage24.ArchivedEnd;
		});
		public static readonly Images24 Away = new Images24("away", delegate
		{
			return DefaultImage24.Away;
		});
		public static readonly Images24 Busy = new Images24("busy", delegate
		{
			return DefaultImage24.Busy;
		});
		/// <summary>
		/// File names use lowercase with underscores, while DefaultImage24 uses ItemCheckout
		/// casing.
		/// </summary>
		public static readonly Images24 ItemCheckOutMyself = new Images24("item_checkout_myself", delegate
		{
			return DefaultImage24.ItemCheckoutMyself;
		});
		public static readonly Images24 ItemCheckOutOther = new Images24("item_checkout_other", delegate
		{
			return DefaultImage24.ItemCheckoutOther;
		});
		public static readonly Images24 MobileOnline = new Images24("mobileonline", delegate
		{
			return DefaultImage24.MobileOnline;
		});
		public static readonly Images24 Online = new Images24("online", delegate
		{
			return DefaultImage24.Online;
		});
		#endregion //Public Class Properties
	}
}
