/*
 * Shows a borderless splash window whose background is the shared intro image, with the version
 * number drawn in gray near its top-right corner, then raises the window to the front once it
 * loads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities;

namespace Torvivia.WindowsClient
{
    public sealed partial class IntroForm : Form
    {
        public IntroForm()
        {
            InitializeComponent();
        }

        private void IntroFormLoad(object sender, EventArgs e)
        {
            BackgroundImage = CommonImage.Intro.Image;

            using (var font = new Font("Tahoma", 8))
            {
                var versionString = "Version " + AppGlobal.VersionNr;
                using (var grafik = Graphics.FromImage(BackgroundImage))
                {
                    // Right-aligns the text so it ends at x=440, 10 pixels inside the 450-wide
                    // client area; a string measuring 100 pixels starts at x=340.
                    grafik.DrawString(versionString, font, Brushes.Gray,
                        440 - grafik.MeasureString(versionString, font).Width, 10);
                }
            }
            WindowUtil.BringToFront(Handle);
        }
    }
}
