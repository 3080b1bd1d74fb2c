using System.Drawing;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// One entry of a <see cref="PictureComboBox{T}"/>: the picture shown in the box, the text and
    /// tool tip shown in its drop-down, and the value it stands for.
    /// </summary>
    public sealed class PictureComboBoxItem<T>
    {
        public Image Image { get; set; }

        public string Text { get; set; }

        public string ToolTip { get; set; }

        public T Tag { get; set; }

        /// <summary>
        /// Sets text and tool tip to the same value.
        /// </summary>
        public string TextAndToolTip
        {
            set { Text = ToolTip = value; }
        }
    }
}
