/*
 * Shows a choice for a name conflict: three radio buttons pick replace, discard or rename, a check
 * box says whether the choice carries over to later cases, and OK or Cancel close the form with
 * DialogResult Yes or Cancel. The caller can set Question, then reads SelectedType and ForAll once
 * the form has closed. SetResources swaps the designer texts for localized ones.
 */
using System;
using System.Windows.Forms;
using Torvivia;
using LanbeVo;
using LorvoMex;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient {
    /// <summary>
    /// Provides a dialog to select options when old file is overwritten.
    /// </summary>
    public sealed partial class OverwriteOptionDialog : TorviviaClientForm {
        public OverwriteOptionDialog() {
            InitializeComponent();
        }


        [LocalizationRequired(true)]
        public string Question {
            set { questionLabel.Text = value; }
        }

        /// <summary>
        /// Gets a type of selected option.
        /// </summary>
        public OverwriteOptionType SelectedType {
            get {
                // Checks run in the order replace, discard, rename, and rename is the fallback, so
                // if no button is checked the result is Rename; replaceRb starts checked.
                if (replaceRb.Checked) return OverwriteOptionType.Yes;
                if (discardRb.Checked) return OverwriteOptionType.No;
                return OverwriteOptionType.Rename;
            }
        }

        /// <summary>
        /// Whether to use the selected option for the rest.
        /// </summary>
        public bool ForAll {
            get { return forAllCheckBox.Checked; }
            set { forAllCheckBox.Checked = value; }
        }

        private void OverwriteOptionDialogLoad(object sender, EventArgs e) {
            // Overrides the designer images each time the form loads.
            yesButton.Image = Images16.Ok.Image;
            cancelButton.Image = Images16.Cancel.Image;
        }

        #region ResourceSetter

        protected override void SetResources() {
            Text = ResourceStrings.Get("OverwriteDialog.Title");
            forAllCheckBox.Text = ResourceStrings.Get("OverwriteDialog.FollowingFiles");
            // Fills in the default only when the label is null or empty, so a non-empty text set
            // through Question is kept.
            if (questionLabel.Text.IsNullOrEmpty()) {
                questionLabel.Text = ResourceStrings.Get("OverwriteDialog.Question");
            }

            cancelButton.Text = ResourceStrings.Get("ButtonText.Cancel");
            yesButton.Text = ResourceStrings.Get("ButtonText.Ok");
            replaceRb.Text = ResourceStrings.Get("OverwriteDialog.Overwrite");
            discardRb.Text = ResourceStrings.Get("OverwriteDialog.Discard");
            renameRb.Text = ResourceStrings.Get("OverwriteDialog.Rename");
        }

        #endregion

    }
}
