/*
 * A PictureBox close button that swaps to an active image while the mouse hovers and back to an
 * inactive image when it leaves. Dark chooses which of the two image pairs is used. The
 * constructor sets the light inactive image and subscribes both mouse handlers, and Dispose
 * unsubscribes them.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    public class TorviviaCloseButton : PictureBox
    {
        [Category("Design")]
        [PublicAPI]
        [DefaultValue(false)]
        public bool Dark
        {
            get { return _dark; }
            set
            {
                _dark = value;
                // Setting Dark replaces the image at once with the matching inactive image,
                // without waiting for a mouse event.
                Image = value ? Images7.CloseInactive.Image : Images7.GroupCloseBoxInactive.Image;
            }
        }

        private bool _dark;

        [PublicAPI]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Image Image
        {
            get { return base.Image; }
            set { base.Image = value; }
        }

        public TorviviaCloseButton()
        {
            Image = Images7.GroupCloseBoxInactive.Image;
            MouseHover += OnMouseHover;
            MouseLeave += OnMouseLeave;
        }
        
        private void OnMouseLeave(object sender, System.EventArgs eventArgs)
        {
            Image = Dark ? Images7.CloseInactive.Image : Images7.GroupCloseBoxInactive.Image;
        }

        private void OnMouseHover(object sender, System.EventArgs eventArgs)
        {
            Image = Dark ? Images7.CloseActive.Image : Images7.GroupCloseBoxActive.Image;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            MouseHover -= OnMouseHover;
            MouseLeave -= OnMouseLeave;
        }
    }
}
