/*
 * Wraps one handle type, or no type for Empty, together with its image, text and tooltip.
 * ToComboBoxItem turns it into a PictureComboBoxItem whose Tag points back at the wrapper, which
 * is how the controls read a selection's HandleType.
 */
using LanbeVo;
using LorvoMex;

namespace Torvivia.WindowsClient
{
    public sealed class HandleDefferedFileComboBoxItem
    {
        private readonly Images16 _image;
        private readonly string _text;
        private readonly string _toolTip;
        /// <summary>
        /// Null only for Empty, and the handlers treat null as meaning there is no common choice.
        /// </summary>
        public readonly FileImporter.HandleDefferedFileType? HandleType;

        private HandleDefferedFileComboBoxItem(Images16 image, string text, string toolTip)
        {
            _image = image;
            _text = text;
            _toolTip = toolTip;
        }

        private HandleDefferedFileComboBoxItem(Images16 image, string text, string toolTip, FileImporter.HandleDefferedFileType handleType)
            : this(image, text, toolTip)
        {
            HandleType = handleType;
        }

        /// <summary>
        /// Has no HandleType. The summary combo selects it when the files disagree.
        /// </summary>
        public readonly static HandleDefferedFileComboBoxItem Empty = new HandleDefferedFileComboBoxItem(Images16.Empty, "", "");

        public PictureComboBoxItem<HandleDefferedFileComboBoxItem> ToComboBoxItem()
        {
            return new PictureComboBoxItem<HandleDefferedFileComboBoxItem>
            {
                Image = _image.Image,
                Tag = this,
                Text = _text,
                ToolTip = _toolTip
            };
        }

        /// <summary>
        /// Creates a new instance on each call, with its text and tooltip looked up by keys ending
        /// in the type's enum name.
        /// </summary>
        public static HandleDefferedFileComboBoxItem Get(FileImporter.HandleDefferedFileType handleType)
        {
            return new HandleDefferedFileComboBoxItem(
                handleType.ToImage16(),
                ResourceStrings.Get("HandleDefferedImport.HandleType.Text." + handleType),
                ResourceStrings.Get("HandleDefferedImport.HandleType.ToolTip." + handleType),
                handleType
                );
        }
    }
}
