using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    public sealed partial class IntroForm
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private IContainer components;

        /// <summary>
        ///  Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        ///  true if managed resources should be disposed; otherwise, false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(IntroForm));
            SuspendLayout();

            AutoScaleMode = AutoScaleMode.None;
            BackColor = Color.White;
            ClientSize = new Size(450, 300);
            FormBorderStyle = FormBorderStyle.None;
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            Name = "IntroForm";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "torvivia";
            Load += IntroFormLoad;
            ResumeLayout(false);
        }
    }
}
