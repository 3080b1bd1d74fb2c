/*
 * Draws each combo item itself so a picture can sit before its text. The constructor turns on
 * owner drawing and a fixed list, and OnDrawItem then paints every row. An item that is an
 * ImageComboItem with an index valid in ImageList gets its picture drawn, vertically centred, and
 * its text moved right. Any other item, or one with a bad index, is drawn as text only.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Combo box whose items (<see cref="ImageComboItem"/>) show a picture from <see cref="ImageList"/>
    /// in front of their text.
    /// </summary>
    public class ImageComboBox : ComboBox
    {
        public ImageComboBox()
        {
            // With OwnerDrawFixed, every row has the same height and is painted by OnDrawItem.
            DrawMode = DrawMode.OwnerDrawFixed;
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        /// <summary>
        /// Pictures of the items, looked up by <see cref="ImageComboItem.ImageIndex"/>.
        /// </summary>
        [DefaultValue(null)]
        public ImageList ImageList { get; set; }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // When the index is -1, as with no selection, only the background and the focus frame
            // are drawn.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                var item = Items[e.Index];
                var imageItem = item as ImageComboItem;
                var textLeft = e.Bounds.Left + 2;
                var imageList = ImageList;
                if (imageItem != null && imageList != null && imageItem.ImageIndex >= 0 && imageItem.ImageIndex < imageList.Images.Count)
                {
                    var imageSize = imageList.ImageSize;
                    // Centres the picture: with a 20-pixel row and a 16-pixel image, it starts 2
                    // pixels below the top.
                    imageList.Draw(e.Graphics, textLeft, e.Bounds.Top + (e.Bounds.Height - imageSize.Height) / 2, imageItem.ImageIndex);
                    // With the row starting at 0, the picture sits at 2 and the text at 2 + 16 + 4
                    // = 22.
                    textLeft += imageSize.Width + 4;
                }
                // Math.Max keeps the width from going negative when the row is narrower than the
                // picture.
                var textBounds = new Rectangle(textLeft, e.Bounds.Top, Math.Max(0, e.Bounds.Right - textLeft), e.Bounds.Height);
                // NoPrefix shows an ampersand as itself rather than as an underline marker.
                TextRenderer.DrawText(e.Graphics, GetItemText(item), e.Font, textBounds, e.ForeColor,
                                      TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            }
            e.DrawFocusRectangle();
            base.OnDrawItem(e);
        }
    }

    /// <summary>
    /// Item of an <see cref="ImageComboBox"/>: its text and the index of its picture.
    /// </summary>
    public class ImageComboItem
    {
        public ImageComboItem(string text, int imageIndex)
        {
            Text = text;
            ImageIndex = imageIndex;
        }

        public string Text { get; set; }

        public int ImageIndex { get; set; }

        public object Tag { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
