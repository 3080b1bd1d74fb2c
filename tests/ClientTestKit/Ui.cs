using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;

namespace ClientTestKit
{
    /// <summary>
    /// Runs client code on one STA thread with a message loop, as the client's main thread, and
    /// answers the forms it shows: an answer given with <see cref="On{TForm}"/> or
    /// <see cref="OnMessage"/> or <see cref="OnFile"/> acts once, on the newest visible form of its kind.
    /// </summary>
    public static class Ui
    {
        private const BindingFlags Private = BindingFlags.Instance | BindingFlags.NonPublic;
        private const string MessageBoxForm = "System.Windows.Forms.MessageBox+MessageBoxForm";
        private const string FileDialogForm = "System.Windows.Forms.CommonDialog+DialogForm";

        /// <summary>The limits given are those of an idle machine; a busy two-core machine may take this many times as long.</summary>
        internal const int Busy = 4;

        private static Form _host;
        private static ManualResetEventSlim _done = new ManualResetEventSlim(true);
        private static bool _answering, _abort;
        private static string _closed;
        private static Form _messageBox;
        private static DialogResult _messageResult;
        private static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> Answers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>The texts of the message boxes answered during the last <see cref="Run{T}"/>.</summary>
        public static readonly List<string> Messages = new List<string>();

        /// <summary>Starts the UI thread (not in a static constructor: the thread uses this class).</summary>
        private static void StartThread()
        {
            var ready = new ManualResetEventSlim();
            var thread = new Thread(() =>
            {
                Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
                Application.ThreadException += (s, e) => { lock (Errors) Errors.Add(e.Exception); };
                // As Program.Main: no synchronization context on the client's UI thread.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                _host = new Form();
                _host.Handle.ToString();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += Tick;
                timer.Start();
                ready.Set();
                Application.Run();
            }) { IsBackground = true, Name = "client UI" };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            ready.Wait();
        }

        /// <summary>
        /// Runs the code on the UI thread and gives its result. Fails with the code's exception, an
        /// unhandled UI exception, an answer no form took, or after the time (times <see cref="Busy"/>)
        /// with the forms left open (which are then closed, and the code awaited, so the next call
        /// finds the UI thread free).
        /// </summary>
        public static T Run<T>(Func<T> code, int seconds = 30)
        {
            var result = default(T);
            Exception error = null;
            lock (Errors)
                if (_host == null)
                    StartThread();
            if (!Idle(seconds))
                throw new TimeoutException("The UI is still busy with an earlier call; closed: " + _closed);
            var done = _done = new ManualResetEventSlim();
            lock (Messages)
                Messages.Clear();
            _host.BeginInvoke((MethodInvoker)(() =>
            {
                try { result = code(); }
                catch (Exception e) { error = e; }
                finally { done.Set(); }
            }));
            var finished = done.Wait(TimeSpan.FromSeconds(seconds * Busy));
            if (!finished)
                Idle(seconds);
            int left;
            lock (Answers)
            {
                left = Answers.Count;
                Answers.Clear();
            }
            lock (Errors)
            {
                if (error == null && Errors.Count > 0)
                    error = Errors[0];
                Errors.Clear();
            }
            if (!finished)
                throw new TimeoutException("The UI did not finish; closed: " + _closed, error);
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            if (left > 0)
                throw new InvalidOperationException(left + " answer(s) taken by no form");
            return result;
        }

        /// <summary>Waits until the last code run has returned, closing the forms it left open; false when it has not by then.</summary>
        private static bool Idle(int seconds)
        {
            if (_done.IsSet)
                return true;
            _closed = "";
            _abort = true;
            var idle = _done.Wait(TimeSpan.FromSeconds(seconds * Busy));
            _abort = false;
            return idle;
        }

        /// <summary>Before each test: the UI thread free, and no answer, message or error left from an earlier test.</summary>
        public static void Reset()
        {
            Idle(30);
            _answering = false;
            lock (Answers)
                Answers.Clear();
            lock (Errors)
                Errors.Clear();
            lock (Messages)
                Messages.Clear();
        }

        public static void Run(Action code, int seconds = 30) => Run(() => { code(); return 0; }, seconds);

        /// <summary>Answers the next form of the type.</summary>
        public static void On<TForm>(Action<TForm> answer) where TForm : Form =>
            Add(f => f is TForm, f => answer((TForm)f));

        /// <summary>Answers the next message box (TorviviaMessageBox) with the result; its text goes to <see cref="Messages"/>.</summary>
        public static void OnMessage(DialogResult result = DialogResult.OK) =>
            Add(f => f.GetType().FullName == MessageBoxForm, f => (_messageBox = f).DialogResult = _messageResult = result);

        /// <summary>Answers the next file dialog (open or save) with the path, as a user enters it.</summary>
        public static void OnFile(string path) => Add(f => f.GetType().FullName == FileDialogForm, f =>
        {
            var dialog = f.GetType().GetField("owner", Private).GetValue(f);
            ((Control)typeof(FileDialog).GetField("fileNameComboBox", Private).GetValue(dialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", Private).GetValue(dialog)).PerformClick();
        });

        private static void Add(Func<Form, bool> takes, Action<Form> answer)
        {
            lock (Answers)
                Answers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(takes, answer));
        }

        /// <summary>Sets the text of the named control of the form (a CommentedTextBox through SetText).</summary>
        public static void Fill(Control form, string name, string text)
        {
            var control = Find(form, name);
            if (control is CommentedTextBox commented)
                commented.SetText(text);
            else
                control.Text = text;
        }

        /// <summary>Clicks the named button or link of the form.</summary>
        public static void Click(Control form, string name)
        {
            var control = Find(form, name);
            if (control is Button button)
                button.PerformClick();
            else if (control is LinkLabel link)
                Invoke(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links.Count > 0 ? link.Links[0] : new LinkLabel.Link()));
            else
                Invoke(control, "OnClick", EventArgs.Empty);
        }

        public static Control Find(Control form, string name) => form.Controls.Find(name, true).Single();

        private static void Invoke(Control control, string method, EventArgs e) =>
            control.GetType().GetMethod(method, Private, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });

        private static IEnumerable<Form> Visible() => Application.OpenForms.Cast<Form>().Where(f => f != _host && f.Visible).Reverse().ToArray();

        private static void Tick(object sender, EventArgs e)
        {
            if (_abort)
            {
                foreach (var open in Visible().Where(f => f != Torvivia.WindowsClient.Program.IntroForm))
                {
                    if (!_closed.Contains(open.Text))
                        _closed += open.GetType().Name + " '" + open.Text + "' " + (open.GetType().FullName == MessageBoxForm ? "(" + open.GetType().GetField("msgbox_text", Private).GetValue(open) + ") " : "");
                    open.DialogResult = DialogResult.Cancel;
                }
                return;
            }
            // Under Mono a message box answered before its modal loop began stays open: answered again.
            if (_messageBox != null && _messageBox.Visible)
                _messageBox.DialogResult = _messageResult;
            if (_answering)
                return;
            // The newest visible form an answer takes (a hidden-meant form, e.g. the client's
            // 1x1 DesktopDialog, may stay visible under Mono above a dialog).
            Form form = null;
            Action<Form> answer = null;
            lock (Answers)
                foreach (var open in Visible())
                {
                    var index = Answers.FindIndex(a => a.Key(open));
                    if (index < 0)
                        continue;
                    form = open;
                    answer = Answers[index].Value;
                    Answers.RemoveAt(index);
                    break;
                }
            if (form == null)
                return;
            if (form.GetType().FullName == MessageBoxForm)
            {
                lock (Messages)
                    Messages.Add((string)form.GetType().GetField("msgbox_text", Private).GetValue(form));
                // A message box is answered in this tick (its answer opens no form): under Mono an answer
                // posted to it before its modal loop began was lost, and with it all later answers.
                answer(form);
                return;
            }
            // Answered from the message loop, not from this tick: the timer ticks again only once
            // this tick has returned, and the answer may open further forms.
            _answering = true;
            form.BeginInvoke((MethodInvoker)(() =>
            {
                _answering = false;
                try { answer(form); }
                catch (Exception exception) { lock (Errors) Errors.Add(exception); }
            }));
        }
    }
}
