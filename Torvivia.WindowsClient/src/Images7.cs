/*
 * Defines a closed set of images: an anchor plus the close, group close, maximize, close box and
 * minimize images, each in an active and an inactive variant. Each entry passes ImageBase three
 * things: a file name, a delegate that returns the matching DefaultImage7 bitmap, and the ".png"
 * extension. The two overrides supply the folder path and the folder name.
 */
using System;
using System.IO;
using System.Drawing;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public sealed class Images7 : ImageBase
    {
        #region images

        public static readonly Images7 Anchor =  new Images7("anchor", () => DefaultImage7.Anchor);
        public static readonly Images7 CloseActive = new Images7("close_active", () => DefaultImage7.CloseActive);
        public static readonly Images7 CloseInactive = new Images7("close_inactive", () => DefaultImage7.CloseInactive);
        public static readonly Images7 GroupCloseBoxActive = new Images7("group_close_active", () => DefaultImage7.GroupCloseBoxActive);
        public static readonly Images7 GroupCloseBoxInactive = new Images7("group_close_inactive", () => DefaultImage7.GroupCloseBoxInactive);
        public static readonly Images7 MaximizeBoxActive = new Images7("header_max_active", () => DefaultImage7.MaximizeBoxActive);
        public static readonly Images7 MaximizeBoxInactive = new Images7("header_max_inactive", () => DefaultImage7.MaximizeBoxInactive);
        public static readonly Images7 CloseBoxActive = new Images7("header_symbol_active", () => DefaultImage7.CloseBoxActive);
        public static readonly Images7 CloseBoxInactive = new Images7("header_symbol_inactive", () => DefaultImage7.CloseBoxInactive);
        public static readonly Images7 MinimizeBoxActive = new Images7("header_taskbar_active", () => DefaultImage7.MinimizeBoxActive);
        public static readonly Images7 MinimizeBoxInactive = new Images7("header_taskbar_inactive", () => DefaultImage7.MinimizeBoxInactive);
        #endregion images

        /// <summary>
        /// Private, so the static fields above are the only instances. Adding an image means adding
        /// a field with its file name and DefaultImage7 getter.
        /// </summary>
        private Images7(string filename, [NotNull] Func<Bitmap> getResourceImage)
            : base(filename, getResourceImage, ".png")
        {
        }

        protected override string ImageFolder
        {
            // The path uses the subfolder "7" under AppGlobal.ImagesPath, while FolderName reports
            // "7x7", so changing one of these values does not change the other.
            get { return Path.Combine(AppGlobal.ImagesPath, "7"); }
        }

        protected override string FolderName
        {
            get { return "7x7"; }
        }
    }
}
