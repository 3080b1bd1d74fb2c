/*
 * Media type strings grouped by top-level type, e.g. MimeTypes.Image.Png.
 */
namespace ZALVITRO.Utilities {
	public static class MimeTypes {
		public static class Application {
			public const string Pdf="application/pdf";
		}
		public static class Image {
			public const string Png="image/png";
		}
	}
}
