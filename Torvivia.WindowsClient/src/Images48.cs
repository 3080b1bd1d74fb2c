/*
 * Defines a fixed set of named 48-pixel icons, each pairing a file name with a deferred fallback
 * bitmap. Callers can also build variants from a memory cache or by laying one image over a base
 * icon.
 */
using System;
using System.Drawing;
using System.IO;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
  public sealed class Images48 : ImageBase
  {
    /// <summary>
    /// Private, so only the static fields below build file-backed icons. The lambda delays reading
    /// the DefaultImage48 resource until the base class invokes it.
    /// </summary>
    private Images48(string filename, [NotNull] Func<Bitmap> getResourceImage) : base(filename, getResourceImage, ".png") { }
    public Images48([NotNull] MemCachedImage memCachedImage, string key) : base(memCachedImage, key) { }
    /// <summary>
    /// The combined image reuses the base icon's Key rather than deriving a new one. The overlay is
    /// placed at the bottom right unless told otherwise.
    /// </summary>
    public Images48([NotNull] Images48 baseImage, [NotNull] ImageBase overlayImage, ContentAlignment contentAlignment = ContentAlignment.BottomRight)
      : base(baseImage, overlayImage, contentAlignment, baseImage.Key) { }
    /// <summary>
    /// This resolves to a "48" subfolder of AppGlobal.ImagesPath, unlike FolderName's "48x48".
    /// </summary>
    protected override string ImageFolder { get { return Path.Combine(AppGlobal.ImagesPath, "48"); } }
    protected override string FolderName { get { return "48x48"; } }
    [NotNull] public static readonly Images48 Contact = new Images48("contact", () => DefaultImage48.Contact);
    [NotNull] public static readonly Images48 Invitation = new Images48("invitation", () => DefaultImage48.Invitation);
    [NotNull] public static readonly Images48 Document = new Images48("document", () => DefaultImage48.Document);
    [NotNull] public static readonly Images48 Group = new Images48("group", () => DefaultImage48.Group);
    [NotNull] public static readonly Images48 Folder = new Images48("folder", () => DefaultImage48.Folder);
    [NotNull] public static readonly Images48 Magnet = new Images48("magnet", () => DefaultImage48.Magnet);
    [NotNull] public static readonly Images48 Rubberstamp = new Images48("rubberstamp", () => DefaultImage48.Rubberstamp);
  }
}
