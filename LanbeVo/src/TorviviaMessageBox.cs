/*
 * Wraps MessageBox.Show so captions and message texts come from replaceable lookup delegates
 * shared by every call. Callers can swap the caption getter (keyed by icon) and the message getter
 * (keyed by message id) at any time, and one lock guards both. Every overload ends in the
 * owner-taking Show, which resolves caption and text under the lock and then shows the box.
 * Formatted overloads look up the template first, fill it with string.Format, and pass
 * translateMessage false so the finished text is not looked up again.
 */
using System;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace LanbeVo
{
    public static class TorviviaMessageBox
    {
        /// <summary>
        /// One lock covers both getters, so a call reads a consistent caption and message pair even
        /// while a setter swaps either one.
        /// </summary>
        private static readonly object Sync = new();
        /// <summary>
        /// The default caption is the icon's enum name; for example, MessageBoxIcon.Question gives
        /// "Question".
        /// </summary>
        private static Func<MessageBoxIcon, string> _getCaption = mbi => mbi.ToString();
        /// <summary>
        /// The default message getter is the identity, so ids are shown verbatim until a translator
        /// is set.
        /// </summary>
        private static Func<string, string> _getMessage = msg => msg;

        [NotNull]
        public static Func<MessageBoxIcon, string> CaptionGetter
        {
            // The property is write-only, and null is rejected so Show can call the delegate
            // without checking it.
            set
            {
                if (value is null)
                    throw new ArgumentNullException(nameof(value));

                lock (Sync)
                    _getCaption = value;
            }
        }

        [NotNull]
        public static Func<string, string> MessageGetter
        {
            // Null is rejected here for the same reason: Show and the formatted overloads call the
            // delegate unchecked.
            set
            {
                if (value is null)
                    throw new ArgumentNullException(nameof(value));

                lock (Sync)
                    _getMessage = value;
            }
        }

        /// <summary>
        /// Caption and text are resolved inside the lock, but the modal box is shown after the lock
        /// is released, so an open dialog does not block other calls or getter swaps. An explicit
        /// caption skips the caption getter, and translateMessage false shows messageId as given. A
        /// null owner selects the ownerless MessageBox.Show overload.
        /// </summary>
        public static DialogResult Show([CanBeNull] IWin32Window owner, string messageId, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, bool translateMessage = true, string? caption = null)
        {
            lock (Sync)
            {
                caption ??= _getCaption(icon);

                if (translateMessage)
                    messageId = _getMessage(messageId);
            }

            return owner == null
                       ? MessageBox.Show(messageId, caption, buttons, icon, defaultButton)
                       : MessageBox.Show(owner, messageId, caption, buttons, icon, defaultButton);
        }

        /// <summary>
        /// This is the ownerless shorthand; it forwards every option unchanged with a null owner.
        /// </summary>
        public static DialogResult Show(string messageId, MessageBoxIcon icon = MessageBoxIcon.None, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button1, bool translateMessage = true, string? caption = null) =>
            Show(null, messageId, icon, buttons, defaultButton, translateMessage, caption);

        public static void ShowWarning(string messageId) =>
            Show(messageId, MessageBoxIcon.Warning);

        /// <summary>
        /// The icon defaults to Information but can be overridden, for example to show an
        /// informational text with a warning icon.
        /// </summary>
        public static void ShowInfo(string messageId, MessageBoxIcon icon = MessageBoxIcon.Information) =>
            Show(null, messageId, icon);

        public static void ShowInfo([CanBeNull] IWin32Window owner, string messageId, MessageBoxIcon icon = MessageBoxIcon.Information) =>
            Show(owner, messageId, icon);

        /// <summary>
        /// Passing false shows messageId literally and skips the message getter.
        /// </summary>
        public static void ShowError(string messageId, bool translateMessage = true) =>
            Show(null, messageId, MessageBoxIcon.Error, translateMessage: translateMessage);

        public static void ShowError([CanBeNull] IWin32Window owner, string messageId) =>
            Show(owner, messageId, MessageBoxIcon.Error);

        public static void ShowFormatedError(string messageId, params object[] args) =>
            ShowFormated(messageId, MessageBoxIcon.Error, args);

        /// <summary>
        /// Questions default to Yes/No with the second button (No) preselected, so pressing Enter
        /// declines.
        /// </summary>
        public static DialogResult ShowQuestion(string messageId, MessageBoxIcon icon = MessageBoxIcon.Question, MessageBoxButtons buttons = MessageBoxButtons.YesNo, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2) =>
            Show(null, messageId, icon, buttons, defaultButton);

        public static DialogResult ShowQuestion([CanBeNull] IWin32Window owner, string mesaageId, MessageBoxIcon icon = MessageBoxIcon.Question, MessageBoxButtons buttons = MessageBoxButtons.YesNo, MessageBoxDefaultButton defaultButton = MessageBoxDefaultButton.Button2) =>
            Show(owner, mesaageId, icon, buttons, defaultButton);

        /// <summary>
        /// The id is translated before formatting: if "X" maps to "Saved {0} files" and args is 3,
        /// the box shows "Saved 3 files". translateMessage false stops Show from passing that
        /// result through the getter again.
        /// </summary>
        public static void ShowFormated(string messageId, MessageBoxIcon icon, params object[] args) =>
            Show(null, string.Format(_getMessage(messageId), args), icon, translateMessage: false);

        public static DialogResult ShowFormated(string messageId, MessageBoxIcon icon, MessageBoxButtons buttons, params object[] args) =>
            Show(null, string.Format(_getMessage(messageId), args), icon, buttons, translateMessage: false);

        public static DialogResult ShowFormated(string messageId, MessageBoxIcon icon, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, params object[] args) =>
            Show(null, string.Format(_getMessage(messageId), args), icon, buttons, defaultButton, false);

        public static void ShowFormated(IWin32Window owner, string messageId, MessageBoxIcon icon, params object[] args) =>
            Show(owner, string.Format(_getMessage(messageId), args), icon, translateMessage: false);

        public static DialogResult ShowFormated(IWin32Window owner, string messageId, MessageBoxIcon icon, MessageBoxButtons buttons, params object[] args) =>
            Show(owner, string.Format(_getMessage(messageId), args), icon, buttons, translateMessage: false);

        public static DialogResult ShowFormated(IWin32Window owner, string messageId, MessageBoxIcon icon, MessageBoxButtons buttons, MessageBoxDefaultButton defaultButton, params object[] args) =>
            Show(owner, string.Format(_getMessage(messageId), args), icon, buttons, defaultButton, false);

        public static void ShowFormatedWarning(string messageId, params object[] args) =>
            ShowFormated(messageId, MessageBoxIcon.Warning, args);

        /// <summary>
        /// This is the same Yes/No question with No as the default as in ShowQuestion, but the text
        /// is built from a translated template and args.
        /// </summary>
        public static DialogResult ShowFormatedQuestion(string messageId, params object[] args) =>
            Show(null, string.Format(_getMessage(messageId), args), MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, false);

        public static DialogResult ShowFormatedQuestion(IWin32Window owner, string messageId, params object[] args) =>
            Show(owner, string.Format(_getMessage(messageId), args), MessageBoxIcon.Question, MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2, false);
    }
}
