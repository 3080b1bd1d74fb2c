/*
 * A flat button that shows one of several choices and opens a checked menu of all of them when
 * clicked. Each menu item calls SetSelected for its choice, and SetSelected copies that choice's
 * text, image, colour and tooltip onto the button. Value then reports the selected choice's State
 * byte.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// One choice of a <see cref="ComboBoxButton"/>.
    /// </summary>
    public sealed class ComboBoxButtonValue
    {
        public string Text { get; set; }

        public Image Image { get; set; }

        /// <summary>
        /// The value the button reports while this choice is selected.
        /// </summary>
        public byte State { get; set; }

        public Color BackColor { get; set; }

        public string ToolTip { get; set; }
    }

    /// <summary>
    /// Flat button showing the selected choice (picture, text and colour); a click opens a menu of
    /// all choices.
    /// </summary>
    public sealed class ComboBoxButton : Button
    {
        /// <summary>
        /// Menu items are added in the same order as this array, and SetSelected relies on index i
        /// matching in both.
        /// </summary>
        private readonly ComboBoxButtonValue[] _values;
        private readonly ContextMenuStrip _menu = new ContextMenuStrip();
        private readonly ToolTip _toolTip = new ToolTip();
        private ComboBoxButtonValue _selected;

        public ComboBoxButton([NotNull] ComboBoxButtonValue[] values, byte selectedIndex)
        {
            _values = values;
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderColor = Color.DarkGray;
            TextImageRelation = TextImageRelation.ImageBeforeText;
            ImageAlign = ContentAlignment.MiddleLeft;
            TextAlign = ContentAlignment.MiddleLeft;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Margin = new Padding(3, 4, 6, 4);
            Anchor = AnchorStyles.Right;

            foreach (var value in values)
            {
                // A separate copy for each pass gives each click handler its own choice rather
                // than a shared loop variable.
                var choice = value;
                var menuItem = new ToolStripMenuItem(value.Text, value.Image) { ToolTipText = value.ToolTip };
                menuItem.Click += (s, e) => SetSelected(choice);
                _menu.Items.Add(menuItem);
            }

            // An index past the end falls back to the first choice. For example, with 3 values,
            // index 5 selects index 0. An empty array throws here.
            SetSelected(values[selectedIndex < values.Length ? selectedIndex : 0]);
        }

        /// <summary>
        /// The <see cref="ComboBoxButtonValue.State"/> of the selected choice.
        /// </summary>
        public byte Value
        {
            // After construction this field is never null, because the constructor always selects
            // a choice.
            get { return _selected.State; }
        }

        private void SetSelected(ComboBoxButtonValue value)
        {
            _selected = value;
            Text = value.Text;
            Image = value.Image;
            BackColor = value.BackColor;
            _toolTip.SetToolTip(this, value.ToolTip);
            // The checkmark is decided by reference, so two distinct but identical choices are
            // never checked together.
            for (var i = 0; i < _values.Length; i++)
                ((ToolStripMenuItem)_menu.Items[i]).Checked = ReferenceEquals(_values[i], value);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // Opens the menu just below the button, at its left edge, after the normal Click
            // handlers have run.
            _menu.Show(this, 0, Height);
        }

        protected override void Dispose(bool disposing)
        {
            // The menu and tooltip are not child controls, so the button must dispose them itself.
            if (disposing)
            {
                _menu.Dispose();
                _toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
