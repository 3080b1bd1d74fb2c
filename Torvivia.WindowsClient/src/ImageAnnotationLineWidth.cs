using ZALVITRO.Utilities;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Ширина линии аннотации к изображению.
    /// </summary>
    public sealed class ImageAnnotationLineWidth
    {
        #region Values

        /// <summary>
        /// Тонкая линия.
        /// </summary>
        public static readonly ImageAnnotationLineWidth Thin = new ImageAnnotationLineWidth(Width.Thin);
        /// <summary>
        /// Обычная линия.
        /// </summary>
        public static readonly ImageAnnotationLineWidth Normal = new ImageAnnotationLineWidth(Width.Normal);
        /// <summary>
        /// Жирная линия.
        /// </summary>
        public static readonly ImageAnnotationLineWidth Bold = new ImageAnnotationLineWidth(Width.Bold);

        #endregion

        #region Methods

        /// <summary>
        /// Возвращает название ширины линии.
        /// </summary>
        public override string ToString()
        {
            switch (Value)
            {
                case Width.Thin:
                return ResourceStrings.Get("ImageAnnotationLineWidth.Thin");
                case Width.Normal:
                return ResourceStrings.Get("ImageAnnotationLineWidth.Normal");
                case Width.Bold:
                return ResourceStrings.Get("ImageAnnotationLineWidth.Bold");
                default:
                throw new NotSupportedValueException<Width>(Value);
            }
        }

        /// <summary>
        /// Возвращает ширину линии в точках.
        /// </summary>
        public byte GetLineWidth()
        {
            // The enum values are the widths themselves, so Thin gives 1, Normal 3 and Bold 5
            // points.
            return (byte)Value;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Only the three static instances exist, so they can be compared by reference.
        /// </summary>
        private ImageAnnotationLineWidth(Width width)
        {
            Value = width;
        }

        public readonly Width Value;

        /// <summary>
        /// Ширина линии, в точках.
        /// </summary>
        public enum Width : byte
        {
            /// <summary>
            /// Changing a number here changes the drawn width directly, because GetLineWidth casts
            /// the value.
            /// </summary>
            Thin = 1,
            Normal = 3,
            Bold = 5
        }

        #endregion
    }
}
