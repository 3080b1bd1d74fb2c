#region using
using System.Drawing;
#endregion

namespace ZALVITRO.Utilities
{
	/// <summary>
	/// Represents an image and its position that must be placed over another image
	/// </summary>
	public struct OverlayImage
	{
		/// <summary>
		/// Both fields are readonly, so an overlay cannot be changed after it is made; a default
		/// instance has a null Image.
		/// </summary>
		public readonly Image Image;
		public readonly ContentAlignment Position;

		/// <summary>
		/// Initializes a new instance of the <see cref="OverlayImage"/> structure.
		/// </summary>
		/// <param name="image">The image.</param>
		/// <param name="position">The position of the image relative to the bounds of the container.</param>
		public OverlayImage(Image image, ContentAlignment position)
		{
			// The image is stored as given, not copied, so whoever created it still owns it and
			// must dispose it.
			Image = image;
			Position = position;
		}
	}
}
