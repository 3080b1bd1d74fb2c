/*
 * Shows the selected node of a dropdown tree as the button's caption. Picking a node copies its
 * Tag and Text onto the button and, when the pick is made by keyboard or mouse, closes the
 * dropdown. A click first expands and sizes the tree, then lets the base class show it. After the
 * default paint handling, the control draws its own border through a window device context: red
 * and two pixels wide on each side when ShowRedBorder is set, otherwise gray.
 */
using JetBrains.ReSharper.Annotations;
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ZALVITRO.FormsUtilities.Controls
{
    /// <summary>
    /// Button control with treeview dropdown
    /// </summary>
    /// <seealso cref="FlatButton" />
    public sealed class TreeViewComboBox : ButtonMenu<TreeView>
    {
        /// <summary>
        /// Read on each handled paint message in WndProc, so a change takes effect on the next
        /// repaint.
        /// </summary>
        public bool ShowRedBorder;
        
        public bool HideDropDownAfterSelect = true;

        public bool ExpandAllOnClick = true;

        /// <summary>
        /// Initializes a new instance of the <see cref="TreeViewComboBox"/> class.
        /// </summary>
        public TreeViewComboBox() : base(new TreeViewEx())
        {
            TextImageRelation = TextImageRelation.TextBeforeImage;
            TextAlign = ContentAlignment.MiddleLeft;
            ImageAlign = ContentAlignment.MiddleRight;
            AutoEllipsis = true;

            // The base constructor receives a TreeViewEx, so DropDownMenu is a TreeViewEx typed as
            // TreeView. These sizes are copied onto the hosted control on each click.
            DropDownMenu.BorderStyle = BorderStyle.None;
            DropDownMenu.Width = 200;
            DropDownMenu.Height = 220;
            DropDownMenu.BeforeSelect += (s, e) =>
            {
                // we tag only items, which item fields are applicable
                if (e.Node.Tag == null)
                    e.Cancel = true;
            };
            DropDownMenu.AfterSelect += (s, e) =>
                                            {
                                                // With checkboxes shown, selecting a node neither
                                                // changes the caption nor closes the dropdown.
                                                if (DropDownMenu.CheckBoxes)
                                                    return;

                                                Tag = e.Node.Tag;
                                                Text = e.Node.Text;
                                                // Selections made from code report a different
                                                // action, so they update Tag and Text but leave the
                                                // dropdown open.
                                                if (HideDropDownAfterSelect)
                                                    if (e.Action == TreeViewAction.ByKeyboard || e.Action == TreeViewAction.ByMouse)
                                                        this.DropDown.Hide();
                                            };
        }

        protected override void OnClick(EventArgs e)
        {
            // Checked before ExpandAll and resizing, so a disposed dropdown causes no work; the
            // base OnClick, and with it the Click event, is skipped as well.
            if (DropDown.IsDisposed)
                return;
            if (ExpandAllOnClick)
                DropDownMenu.ExpandAll();
            ControlHost.Width = DropDownMenu.Width;
            ControlHost.Height = DropDownMenu.Height;
            base.OnClick(e);
            // Focus is given after the dropdown is shown, so keyboard navigation goes to the tree.
            DropDownMenu.Focus();
        }

        public TreeView TreeView
        {
            get { return DropDownMenu; }
        }

        [DllImport("user32.dll")]
        static extern IntPtr GetDC(IntPtr hwnd);
        [DllImport("user32.dll")]
        static extern int ReleaseDC(IntPtr hwnd, IntPtr hDC);

        protected override void WndProc(ref Message m)
        {
            // Default handling runs first, so the border is drawn on top of whatever the button
            // painted.
            base.WndProc(ref m);
            if (m.Msg == 0x85 || m.Msg == 0x14 || m.Msg == 0xF) // WM_NCPAINT, WM_ERASEBKGND, WM_PAINT
            {
                // Mono has no user32 GetDC: there the border is left to the default painting.
                IntPtr hDC;
                try { hDC = GetDC(m.HWnd); } catch (EntryPointNotFoundException) { hDC = IntPtr.Zero; }
                try
                {
                    if (hDC != IntPtr.Zero)
                    {
                        if (ShowRedBorder)
                        {
                            using (var g = Graphics.FromHdc(hDC))
                            {
                                ControlPaint.DrawBorder(g, ClientRectangle, Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2, ButtonBorderStyle.Solid, Color.Red, 2, ButtonBorderStyle.Solid);
                            }
                        }
                        else
                        {
                            using (var g = Graphics.FromHdc(hDC))
                                ControlPaint.DrawBorder(g, ClientRectangle, Color.Gray, ButtonBorderStyle.Solid);
                        }
                        // A nonzero result is set only when a device context was obtained and a
                        // border drawn.
                        m.Result = (IntPtr)1;
                    }
                }
                finally
                {
                    if (hDC != IntPtr.Zero)
                        ReleaseDC(m.HWnd, hDC);
                }
            }
        }

        public void HideDropDown()
        {
            DropDown.Hide();
        }
    }
}
