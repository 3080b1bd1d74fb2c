/*
 * Collapses or expands a list view group by sending the native group-info message with the group's
 * internal ID. Expand and Collapse differ only in the state bits they pass to SetGroupState, which
 * fills an LVGROUP, copies it into unmanaged memory, hands it to the window procedure and frees it
 * again. The ID is read through a property looked up once by reflection; without that property, or
 * before the handle exists, the calls do nothing.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// List view whose groups can be collapsed and expanded (list view groups of Windows Vista and
    /// later; elsewhere the calls change nothing).
    /// </summary>
    [PublicAPI]
    public class ListViewEx : ListView
    {
        private const int LVM_SETGROUPINFO = 0x1000 + 147;
        private const int LVGF_STATE = 0x04;
        private const int LVGF_GROUPID = 0x10;
        private const int LVGS_COLLAPSED = 0x01;
        private const int LVGS_COLLAPSIBLE = 0x08;

        /// <summary>
        /// Null when ListViewGroup has no non-public instance property of that name; SetGroupState
        /// then returns at once.
        /// </summary>
        private static readonly PropertyInfo GroupIdProperty = typeof(ListViewGroup).GetProperty("ID", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Sequential layout so the marshalled bytes follow the field order; mask says which fields
        /// the message reads, here only the state and the group ID.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct LVGROUP
        {
            public int cbSize;
            public int mask;
            public IntPtr pszHeader;
            public int cchHeader;
            public IntPtr pszFooter;
            public int cchFooter;
            public int iGroupId;
            public int stateMask;
            public int state;
            public int uAlign;
        }

        public void Expand([NotNull] ListViewGroup group, bool refresh)
        {
            // stateMask covers both bits, so passing only the collapsible bit clears the collapsed
            // bit while keeping the group collapsible.
            SetGroupState(group, LVGS_COLLAPSIBLE, refresh);
        }

        public void Collapse([NotNull] ListViewGroup group, bool refresh)
        {
            SetGroupState(group, LVGS_COLLAPSIBLE | LVGS_COLLAPSED, refresh);
        }

        private void SetGroupState(ListViewGroup group, int state, bool refresh)
        {
            if (!IsHandleCreated || GroupIdProperty == null)
                return;

            var info = new LVGROUP
                       {
                           cbSize = Marshal.SizeOf(typeof(LVGROUP)),
                           mask = LVGF_STATE | LVGF_GROUPID,
                           iGroupId = (int)GroupIdProperty.GetValue(group, null),
                           stateMask = LVGS_COLLAPSIBLE | LVGS_COLLAPSED,
                           state = state
                       };
            var lParam = Marshal.AllocHGlobal(info.cbSize);
            try
            {
                // false because the fresh block holds no earlier structure whose contents would
                // need releasing first.
                Marshal.StructureToPtr(info, lParam, false);
                // Through the window procedure, so no user32 import is needed where there is none.
                var message = Message.Create(Handle, LVM_SETGROUPINFO, (IntPtr)info.iGroupId, lParam);
                DefWndProc(ref message);
            }
            finally
            {
                // Runs also when sending the message throws, so the block is freed on every path.
                Marshal.FreeHGlobal(lParam);
            }
            if (refresh)
                Refresh();
        }
    }
}
