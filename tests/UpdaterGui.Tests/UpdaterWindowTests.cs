/*
 * Drives the updater end to end. Each test writes a status code into a file, runs the updater's
 * Main with that file and a program path, and watches the window's label and finish button through
 * Invoke. The program is a small shell script that creates a marker file, so the tests can see
 * whether it was started, and whether the status file remains shows the clean-up. Start must run
 * before Ui, Message, Finished or Finish, because they all use the form that Start finds.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace UpdaterGui.Tests
{
    // Runs the updater's own Program.Main (window, polling, clean-up, start) on an STA thread;
    // Program and MainForm are internal, so they are reached by reflection.
    public class UpdaterWindowTests : IDisposable
    {
        private static readonly Assembly Updater = Assembly.Load("Torvivia.UpdaterGui");
        private readonly string _dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string _statusFile, _program, _marker;
        private Form _form;
        private Thread _main;

        public UpdaterWindowTests()
        {
            Directory.CreateDirectory(_dir);
            _statusFile = Path.Combine(_dir, "status.txt");
            _marker = Path.Combine(_dir, "started");
            _program = Path.Combine(_dir, "program.sh");
            // The script only creates the marker file; the marker's path is single-quoted for the
            // shell.
            File.WriteAllText(_program, "#!/bin/sh\ntouch '" + _marker + "'\n");
            System.Diagnostics.Process.Start("chmod", "+x " + _program).WaitForExit();
        }

        public void Dispose() => Directory.Delete(_dir, true);

        private void Start(string status)
        {
            if (status != null)
                File.WriteAllText(_statusFile, status);
            var main = Updater.GetType("Torvivia.UpdaterGui.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            // The string array is wrapped in an object array because it is Main's single argument;
            // passed alone, it would be taken as the whole parameter list.
            _main = new Thread(() => main.Invoke(null, new object[] { new[] { _statusFile, _program } }));
            _main.SetApartmentState(ApartmentState.STA);
            _main.Start();
            // Waits up to ten seconds for the first open form and for its handle, since Invoke on
            // a control needs a created handle.
            Assert.True(SpinWait.SpinUntil(() => (_form = Application.OpenForms.Cast<Form>().FirstOrDefault()) != null && _form.IsHandleCreated, 10000));
        }

        /// <summary>
        /// Runs f on the form's UI thread, waits for it to finish and returns its result cast to T.
        /// </summary>
        private T Ui<T>(Func<T> f) => (T)_form.Invoke(f);

        private Control Control(string name) => (Control)_form.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(_form);

        private string Message => Ui(() => Control("progressInfoLabel").Text);

        private bool Finished => Ui(() => Control("finishButton").Visible && Control("finishButton").Enabled);

        // Waits for the finish button, clicks it and waits for Program.Main to end; gives the last message.
        private string Finish()
        {
            // The message is read before the click, because the click lets Main end and the window
            // close.
            Assert.True(SpinWait.SpinUntil(() => Finished, 5000));
            var message = Message;
            Ui(() => { ((Button)Control("finishButton")).PerformClick(); return 0; });
            Assert.True(_main.Join(5000));
            return message;
        }

        /// <summary>
        /// Both codes count as success: each shows its message, deletes the status file and starts
        /// the program.
        /// </summary>
        [Theory]
        [InlineData("1120", "Done.")]
        [InlineData("1060", "No Update necessary; Document Management server does not require an update.")]
        public void FinalSuccessDeletesStatusFileAndStartsProgram(string code, string message)
        {
            Start(code);
            Assert.Equal(message, Finish());
            Assert.False(File.Exists(_statusFile));
            // The script runs as a separate process, so the marker is polled instead of checked
            // once.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(_marker), 5000));
        }

        [Fact]
        public void ProgressAndUnknownCodesKeepPollingUntilAnErrorCode()
        {
            Start("1100");
            Assert.True(SpinWait.SpinUntil(() => Message == "Updating Document Management. Please wait.", 5000));
            // An unknown code changes nothing. After half a second the progress text is still
            // shown and the finish button is still hidden, so polling continues until 1110
            // arrives.
            File.WriteAllText(_statusFile, "77");
            Thread.Sleep(500);
            Assert.Equal("Updating Document Management. Please wait.", Message);
            Assert.False(Finished);
            File.WriteAllText(_statusFile, "1110");
            Assert.Equal("An Error occured (Error code: 1110).", Finish());
            Assert.True(File.Exists(_statusFile));
            // Gives a started script time to create its marker, so that its absence means the
            // program was not started.
            Thread.Sleep(300);
            Assert.False(File.Exists(_marker));
        }

        [Fact]
        public void MissingStatusFileEndsWithoutStartingProgram()
        {
            Start(null);
            Assert.Equal("Can't get status.", Finish());
            Thread.Sleep(300);
            Assert.False(File.Exists(_marker));
        }

        [Fact]
        public void ClosingTheWindowWhilePollingEndsWithoutStartingProgram()
        {
            Start("1070");
            Assert.True(SpinWait.SpinUntil(() => Message == "Loading the installation package. Please wait.", 5000));
            Ui(() => { _form.Close(); return 0; });
            Assert.True(_main.Join(5000));
            // The polling thread would touch the closed window on its next pass.
            Thread.Sleep(500);
            Assert.True(File.Exists(_statusFile));
            Assert.False(File.Exists(_marker));
        }
    }
}
