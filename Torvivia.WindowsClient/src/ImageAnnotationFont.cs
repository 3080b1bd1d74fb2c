/*
 * Represents a closed set of three annotation font sizes as static instances of a sealed class
 * whose constructor is private, so no other sizes can exist. Each instance wraps one Size value.
 * ToString turns that value into a localized name from ResourceStrings, and GetFont builds a
 * sans-serif Font of the matching height.
 */
using System;
using System.Drawing;
using ZALVITRO.Utilities;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Размер шрифта текста, вводимого на аннотации к изображению.
    /// </summary>
    public sealed class ImageAnnotationFont
    {
        #region Values

        /// <summary>
        /// Мелкий шрифт.
        /// </summary>
        public static readonly ImageAnnotationFont Small = new ImageAnnotationFont(Size.Small);
        /// <summary>
        /// Обычный шрифт.
        /// </summary>
        public static readonly ImageAnnotationFont Normal = new ImageAnnotationFont(Size.Normal);
        /// <summary>
        /// Крупный шрифт.
        /// </summary>
        public static readonly ImageAnnotationFont Large = new ImageAnnotationFont(Size.Large);

        #endregion

        #region Methods


        /// <summary>
        /// Возвращает название размера шрифта текста.
        /// </summary>
        public override String ToString()
        {
            // A Value outside the three cases reaches default and throws, so a new Size member
            // needs a case here and in GetFont.
            switch (Value)
            {
                case Size.Small:
                return ResourceStrings.Get("ImageAnnotationFont.Small");
                case Size.Normal:
                return ResourceStrings.Get("ImageAnnotationFont.Normal");
                case Size.Large:
                return ResourceStrings.Get("ImageAnnotationFont.Large");
                default:
                throw new NotSupportedValueException<Size>(Value);
            }
        }

        /// <summary>
        /// Возвращает шрифт заданного размера.
        /// </summary>
        /// <returns>Шрифт.</returns>
        public Font GetFont()
        {
            // Each call creates a new Font, which the caller owns and must dispose.
            switch (Value)
            {
                case Size.Small:
                // Heights 16, 20 and 24 are in world units, so the drawn size follows the Graphics
                // transform.
                return new Font(FontFamily.GenericSansSerif, 16, GraphicsUnit.World);
                case Size.Normal:
                return new Font(FontFamily.GenericSansSerif, 20, GraphicsUnit.World);
                case Size.Large:
                return new Font(FontFamily.GenericSansSerif, 24, GraphicsUnit.World);
                default:
                throw new NotSupportedValueException<Size>(Value);
            }
        }

        #endregion

        #region Private members

        /// <summary>
        /// This constructor is private so the three static fields are the only instances.
        /// </summary>
        private ImageAnnotationFont(Size fontSize)
        {
            Value = fontSize;
        }

        public readonly Size Value;

        public enum Size
        {
            Small,
            Normal,
            Large
        }

        #endregion
    }
}
