using System;
using System.Drawing;
using System.Windows.Forms;
using Xunit;
using ZALVITRO.FormsUtilities;
using ZALVITRO.FormsUtilities.Controls;

namespace ZALVITRO.Tests
{
    public class FormsUtilitiesTests
    {
        [Fact]
        public void ProgressDialogCountsStepsOnceAndIgnoresCallsAfterCancel()
        {
            var settings = new ProgressDialogManager<Form, Button>.Settings { ShowDialogDelay = 60000, StepLengths = new byte[] { 2, 1 }, MainMessage = "Exporting" };
            var progress = new ProgressDialogManager<Form, Button>(settings);
            progress.InitStep("Step 1");
            progress.PerformSubStep();
            progress.PerformStep();
            progress.PerformStep();
            Assert.Throws<InvalidOperationException>(() => progress.PerformStep());
            progress.Cancel();
            Assert.True(progress.Canceled);
            progress.PerformStep();

            Assert.Throws<ArgumentException>(() => settings.StepLengths = new byte[] { 0, 0 });
            Assert.Throws<ArgumentOutOfRangeException>(() => settings.MinMainProgressBarWidth = 50);
            settings.Steps = 3;
            Assert.Equal(new byte[] { 1, 1, 1 }, settings.StepLengths);
        }

        [Fact]
        public void CommentedTextBoxShowsTheCommentOnlyWhileEmpty()
        {
            using (var box = new CommentedTextBox { CommentText = "inherited" })
            {
                var changes = 0;
                box.ValueChanged += (s, e) => changes++;
                box.SetText(null);
                Assert.Equal("inherited", box.Text);
                Assert.Equal(string.Empty, box.GetText());
                box.InsertText("own");
                Assert.Equal("own", box.GetText());
                box.ClearToComment();
                Assert.Equal(string.Empty, box.GetText());
                Assert.Equal(2, changes);
            }
        }

        [Fact]
        public void ColorsAreNamedAsKnownColors()
        {
            Assert.Equal("Red", Color.FromArgb(255, 0, 0).AsKnownColor().Name);
            Assert.False(Color.FromArgb(1, 2, 3).AsKnownColor().IsKnownColor);
        }
    }
}
