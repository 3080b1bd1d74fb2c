/*
 * Tests ProgressDialogManager's step counting and settings, its dialog lifetime across threads,
 * CommentedTextBox's comment display and Color.AsKnownColor. StartUiThread gives the dialog tests
 * a real message-loop thread to marshal to. CountedForm counts disposals, so each test compares
 * the count with the value it read before starting.
 */
using System;
using System.Drawing;
using System.Threading;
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
            // The delay of sixty seconds keeps the dialog from appearing during the test. With two
            // step lengths, two PerformStep calls complete the run, and a third throws.
            var settings = new ProgressDialogManager<Form, Button>.Settings { ShowDialogDelay = 60000, StepLengths = new byte[] { 2, 1 }, MainMessage = "Exporting" };
            var progress = new ProgressDialogManager<Form, Button>(settings);
            progress.InitStep("Step 1");
            progress.PerformSubStep();
            progress.PerformStep();
            progress.PerformStep();
            Assert.Throws<InvalidOperationException>(() => progress.PerformStep());
            progress.Cancel();
            Assert.True(progress.Canceled);
            // After Cancel, further calls are ignored instead of throwing.
            progress.PerformStep();

            Assert.Throws<ArgumentException>(() => settings.StepLengths = new byte[] { 0, 0 });
            Assert.Throws<ArgumentOutOfRangeException>(() => settings.MinMainProgressBarWidth = 50);
            settings.Steps = 3;
            // Setting Steps replaces StepLengths with that many steps of length 1.
            Assert.Equal(new byte[] { 1, 1, 1 }, settings.StepLengths);
        }

        private sealed class CountedForm : Form
        {
            /// <summary>
            /// Static, so it is shared by all tests. Interlocked is used because Dispose can run on
            /// another thread, and only disposing calls are counted.
            /// </summary>
            internal static int Disposals;

            protected override void Dispose(bool disposing)
            {
                if (disposing)
                    Interlocked.Increment(ref Disposals);
                base.Dispose(disposing);
            }
        }

        /// <summary>A form of a thread of its own that runs a message loop, as the client's UI thread.</summary>
        private static Form StartUiThread()
        {
            Form ui = null;
            var ready = new ManualResetEventSlim();
            new Thread(() =>
            {
                ui = new Form();
                // Reading Handle creates the window on this thread, so that Invoke and BeginInvoke
                // on it marshal here. The event keeps StartUiThread from returning before ui is
                // set.
                ui.Handle.ToString();
                ready.Set();
                // Runs a message loop without a main form until Application.ExitThread is invoked
                // on this thread. IsBackground keeps the thread from holding the process open.
                Application.Run();
            }) { IsBackground = true }.Start();
            ready.Wait();
            return ui;
        }

        [Fact]
        public void AProgressDialogOfAnotherThreadCanceledBeforeTheUiThreadShowsItIsDisposedThereOnce()
        {
            var ui = StartUiThread();
            var disposals = CountedForm.Disposals;
            var progress = new ProgressDialogManager<CountedForm, Button>(new ProgressDialogManager<CountedForm, Button>.Settings { ShowDialogDelay = 300, SynchronizingObject = ui });
            // The UI thread is busy while the dialog's thread has it show the dialog and the Cancel has it close it.
            ui.BeginInvoke(new Action(() => Thread.Sleep(2000)));
            Thread.Sleep(800);
            progress.Cancel();
            Thread.Sleep(1000);
            // A second Dispose of a client form disposes the icon that all forms share.
            Assert.Equal(disposals + 1, CountedForm.Disposals);
            ui.Invoke(new Action(Application.ExitThread));
        }

        [Fact]
        public void AProgressDialogOnTheUiThreadClosesOnCancelWhileAModalWindowOfThatThreadIsOpen()
        {
            var ui = StartUiThread();
            Form box = null;
            var disposals = CountedForm.Disposals;
            // With a delay of 0, the dialog is shown at once, before the modal form is opened over
            // it.
            var progress = new ProgressDialogManager<CountedForm, Button>(new ProgressDialogManager<CountedForm, Button>.Settings { ShowDialogDelay = 0, SynchronizingObject = ui });
            Thread.Sleep(1000);
            // A message box of the UI thread opens over the progress window, and the work ends meanwhile.
            ui.BeginInvoke(new Action(() => (box = new Form()).ShowDialog()));
            Thread.Sleep(1000);
            progress.Cancel();
            // Setting DialogResult closes the modal form and ends its ShowDialog on the UI thread.
            ui.Invoke(new Action(() => box.DialogResult = DialogResult.OK));
            Thread.Sleep(1000);
            Assert.Equal(disposals + 1, CountedForm.Disposals);
            ui.Invoke(new Action(Application.ExitThread));
        }

        [Fact]
        public void CommentedTextBoxShowsTheCommentOnlyWhileEmpty()
        {
            using (var box = new CommentedTextBox { CommentText = "inherited" })
            {
                var changes = 0;
                box.ValueChanged += (s, e) => changes++;
                // On a new box, SetText(null) shows CommentText as Text while GetText still
                // returns an empty string. The count of 2 covers all three calls below.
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
            // An ARGB value equal to a known color is named after it, here Red. A value with no
            // match gives a color whose IsKnownColor is false.
            Assert.Equal("Red", Color.FromArgb(255, 0, 0).AsKnownColor().Name);
            Assert.False(Color.FromArgb(1, 2, 3).AsKnownColor().IsKnownColor);
        }
    }
}
