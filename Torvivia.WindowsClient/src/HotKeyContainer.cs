using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using GarleVia;
using ZALVITRO.FormsUtilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Registers system-wide hot keys for a window and raises HotKeyPressed when Windows sends
    /// WM_HOTKEY for one of them. The keys are given back when the window's handle is destroyed.
    /// </summary>
    internal sealed class HotKeyContainer : NativeWindow
    {
        private readonly Dictionary<int, string> _hotKeyIds = new Dictionary<int, string>();

        internal event EventHandler<HotKeyPressedEventArgs> HotKeyPressed;

        internal HotKeyContainer(Control owner)
        {
            AssignHandle(owner.Handle);
            owner.HandleDestroyed += (sender, args) =>
            {
                foreach (var id in _hotKeyIds.Keys)
                    UnregisterHotKey(Handle, id);
                ReleaseHandle();
            };
        }

        /// <summary>
        /// Returns false when the key is not registered: another program holds it, or the system
        /// offers no hot keys (no user32, as under Mono).
        /// </summary>
        internal bool AddHotKey(HotKey hotKey, HotKeyModifier modifier, string hotKeyId)
        {
            var id = _hotKeyIds.Count + 1;
            try
            {
                if (!RegisterHotKey(Handle, id, (uint)modifier, (uint)hotKey))
                    return false;
            }
            catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
            {
                return false;
            }
            _hotKeyIds[id] = hotKeyId;
            return true;
        }

        protected override void WndProc(ref Message m)
        {
            string hotKeyId;
            if (m.Msg == WindowMessage.HotKey && _hotKeyIds.TryGetValue(m.WParam.ToInt32(), out hotKeyId))
                HotKeyPressed?.Invoke(this, new HotKeyPressedEventArgs(hotKeyId));
            base.WndProc(ref m);
        }

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool RegisterHotKey(IntPtr hWnd, int id, uint fsModifiers, uint vk);

        [DllImport("user32.dll", SetLastError = true)]
        private static extern bool UnregisterHotKey(IntPtr hWnd, int id);
    }

    internal sealed class HotKeyPressedEventArgs : EventArgs
    {
        /// <summary>
        /// The id given to <see cref="HotKeyContainer.AddHotKey"/>.
        /// </summary>
        internal readonly string HotKeyId;

        internal HotKeyPressedEventArgs(string hotKeyId)
        {
            HotKeyId = hotKeyId;
        }
    }
}
