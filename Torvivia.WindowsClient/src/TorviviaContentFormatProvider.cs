/*
 * Tells the data view to draw icons and preview images with overlays, and to draw annotations only
 * when ShowWithAnnotations is enabled in the client settings. The static properties hide the base
 * members, and the extension methods expose them through an instance.
 */
using LanbeVo;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed class TorviviaContentFormatProvider : DataViewFormatProvider
	{
		public new static bool IconWithOverlay { get { return true; } }
		public new static bool PreviewImageWithOverlay { get { return true; } }
		/// <summary>
		/// The setting is read on every access, so a change takes effect without creating a new
		/// provider.
		/// </summary>
		public new static bool PreviewImageWithAnnotations { get { return TorviviaClientSettings.ShowWithAnnotations; } }
        public TorviviaContentFormatProvider() { }
    }


    public static class TorviviaContentFormatProviderExtensions
    {
        public static bool IconWithOverlay(
                    this TorviviaContentFormatProvider formatProvider
                    )
        {
            // A null provider returns false, so callers can pass a provider that may be missing
            // and get no overlay.
            return formatProvider != null && TorviviaContentFormatProvider.IconWithOverlay;
        }

        public static bool PreviewImageWithOverlay(
                    this TorviviaContentFormatProvider formatProvider
                    )
        {
            return formatProvider != null && TorviviaContentFormatProvider.PreviewImageWithOverlay;
        }

        public static bool PreviewImageWithAnnotations(
                    this TorviviaContentFormatProvider formatProvider
                    )
        {
            return formatProvider != null && TorviviaContentFormatProvider.PreviewImageWithAnnotations;
        }
    }
}
