/*
 * Keeps at most one read-only full-text window per content id, tracked in a static map that every
 * access guards with one lock. ShowFulltext and UpdateFulltext run on new background threads and
 * fetch text from the service there. They queue all window work onto the main form's UI thread
 * with BeginInvoke. CloseFulltextDialog removes the entry and closes the window synchronously with
 * Invoke. A window closed by the user removes its own entry when closing, so the next ShowFulltext
 * for that id builds a fresh window.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using LorvoMex;
using Torvivia.WindowsClient.TorviviaServiceReference;
using ZALVITRO.FormsUtilities;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public sealed partial class FullTextDialog : TorviviaClientForm
    {
        /// <summary>
        /// Guards every read and write of Dialogs, which is touched both from the background
        /// threads and from the UI thread.
        /// </summary>
        private static readonly object Sync = new object();
        /// <summary>
        /// An entry is added before its window is shown. It is removed either when the window is
        /// closing or by CloseFulltextDialog.
        /// </summary>
        private static readonly Dictionary<Guid, FullTextDialog> Dialogs = new Dictionary<Guid, FullTextDialog>(GuidComparer.Instance);

        /// <summary>
        /// Serves as the key this window removes from Dialogs when closing, and as the id whose
        /// name goes into the caption.
        /// </summary>
        private readonly Guid _contentId;

        private FullTextDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The content passed in can be null when the service fetch failed, and the window still
        /// opens.
        /// </summary>
        private FullTextDialog( Guid contentId, string content)
            : this()
        {
            _contentId = contentId;
            contentTextBox.Text = content;
        }

        /// <summary>
        /// Builds the caption by putting the content's name into the localized format string.
        /// </summary>
        protected override void SetResources()
        {
            Text = string.Format(ResourceStrings.Get("FullTextDialog.Capture"),
                              Cache.Names.GetContentName(_contentId, null, "Name.System"));
        }

        /// <summary>
        /// Remove on an id that CloseFulltextDialog already removed does nothing.
        /// </summary>
        private void FullTextDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            lock(Sync)
            {
                Dialogs.Remove(_contentId);
            }
        }

        /// <summary>
        /// Clearing the selection means activating the window leaves none of its text highlighted.
        /// </summary>
        private void FullTextDialogActivated(object sender, EventArgs e)
        {
            contentTextBox.SelectionLength = 0;
        }

        internal static void ShowFulltext(Guid contentId)
        {
            // The lookup, the service fetch and the insert all happen under Sync, so the same id
            // can't be added twice. Other Show and Update calls wait until the fetch returns.
            var thread = new System.Threading.Thread(() =>
                                                         {
                                                             lock (Sync)
                                                             {
                                                                 FullTextDialog dialog;
                                                                 // An open window for this id is restored and raised
                                                                 // instead of opening a second one.
                                                                 if (Dialogs.TryGetValue(contentId, out dialog))
                                                                 {
                                                                     Action action = () =>
                                                                     {
                                                                         // The window is restored first, because raising a
                                                                         // minimized window would not make it visible.
                                                                         if (dialog.WindowState == FormWindowState.Minimized)
                                                                         {
                                                                             dialog.WindowState = FormWindowState.Normal;
                                                                         }
                                                                         WindowUtil.BringToFront(dialog.Handle);
                                                                     };
                                                                     // Queued on the UI thread after the window's own Show.
                                                                     Program.MainForm.BeginInvoke(action);
                                                                 }
                                                                 else
                                                                 {
                                                                     // Storing the entry before Show is queued lets a
                                                                     // concurrent ShowFulltext take the branch above and
                                                                     // find this window.
                                                                     Dialogs[contentId] = dialog = new FullTextDialog(contentId, GetFulltext(contentId));
                                                                     // Every window is shown on the UI thread: Mono's X11
                                                                     // driver keeps one caret for all threads, and a window
                                                                     // on a thread of its own freed it while the UI thread
                                                                     // drew it. The window's calls are queued there in
                                                                     // order, and none is waited for while Sync is held.
                                                                     Program.MainForm.BeginInvoke((Action)dialog.Show);
                                                                 }
                                                             }
                                                         });
            thread.Start();
        }

        internal static void UpdateFulltext(Guid contentId)
        {
            var thread = new System.Threading.Thread(() =>
                                                         {
                                                             lock (Sync)
                                                             {
                                                                 // This cheap check skips the service call when no
                                                                 // window is open for the id.
                                                                 if (!Dialogs.ContainsKey(contentId)) return;
                                                             }
                                                             // The fetch runs outside the lock so other callers
                                                             // aren't blocked. The window may close meanwhile,
                                                             // which is why the map is checked again below.
                                                             var fulltext = GetFulltext(contentId);
                                                             // Null means the service reported failure, and the
                                                             // window then keeps its current text.
                                                             if (fulltext != null)
                                                             {
                                                                 lock (Sync)
                                                                 {
                                                                     FullTextDialog dialog;
                                                                     if (Dialogs.TryGetValue(contentId, out dialog))
                                                                     {
                                                                         Action action = () => dialog.contentTextBox.Text = fulltext;
                                                                         Program.MainForm.BeginInvoke(action);
                                                                     }
                                                                 }
                                                             }
                                                         });
            thread.Start();
        }

        /// <summary>
        /// The entry is removed under the lock, but Invoke runs after the lock is released. Close
        /// raises FormClosing on the UI thread, which takes Sync, so waiting on Invoke while
        /// holding the lock would deadlock.
        /// </summary>
        internal static void CloseFulltextDialog(Guid contentId)
        {
            FullTextDialog dialog;
            bool openDialog = false;
            lock (Sync)
            {
                if (Dialogs.TryGetValue(contentId, out dialog))
                {
                    Dialogs.Remove(contentId);
                    openDialog = true;
                }
            }

            if (openDialog)
                    Program.MainForm.Invoke((Action) (() =>
                                                {
                                                    try
                                                    {
                                                        dialog.Close();
                                                    }
                                                    catch (Exception ex)
                                                    {
                                                        // Only a ThreadAbortException propagates. Any other
                                                        // exception from Close is ignored.
                                                        if (ex is ThreadAbortException)
                                                            throw;
                                                    }
                                                }));
        }

        private static string GetFulltext(Guid contentId)
        {
            var res = ServiceClient.TorviviaServiceClient.GetFulltext(new GetFulltextArg(contentId, 0));
            // Any result other than Successfully returns null. UpdateFulltext treats that null as
            // failure, and ShowFulltext passes it on to the new window.
            return res.Result == GetFulltextResult.Successfully ? res.Fulltext.NullToEmpty() : null;
        }
    }
}
