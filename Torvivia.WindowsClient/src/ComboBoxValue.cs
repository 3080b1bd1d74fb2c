/*
 * Offers a Guid-keyed choice from a list of id and title pairs, shown in a drop-down-only combo
 * box that is built on the first read of Control. Entries whose title equals Separator are handed
 * to the box as separators by list index instead of being added as items. Title and Value read the
 * current selection and return empty values until the control exists, while SetSelected builds the
 * control before it changes the selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public sealed class ComboBoxValue : InputValue
    {
        public const string Separator = "---";
        public static readonly Guid NewGuid = new Guid(0xffffffff, 0xffff, 0xffff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0xff);
        private readonly List<KeyValuePair<Guid, string>> _values;
        private Control _control;

        public ComboBoxValue(List<KeyValuePair<Guid, string>> values)
        {
            _values = values;
        }

        public string Title
        {
            get
            {
                var control = _control as ComboBox;
                return control != null ? ((KeyValuePair<Guid, string>)control.SelectedItem).Value : String.Empty;
            }
        }

        public Guid Value
        {
            get
            {
                var control = _control as ComboBox;
                return control != null ? ((KeyValuePair<Guid, string>)control.SelectedItem).Key : Guid.Empty;
            }
        }

        /// <summary>
        /// Builds the control if needed; an id that is not an item of it (not in the list, or a
        /// separator's) keeps the current selection.
        /// </summary>
        public void SetSelected(Guid id)
        {
            if (_values.IsNullOrEmpty())
                return;
            // Find yields the default pair when no key matches, and the Contains check then
            // decides whether anything is selected.
            var value = _values.Find(v => v.Key == id);
            var cb = Control as ComboBox;
            if (cb != null && cb.Items.Contains(value))
                cb.SelectedItem = value;
        }

        public override Control Control
        {
            get
            {
                if (_control == null)
                {
                    var cb = new SeparatorComboBox
                    {
                        Text = String.Empty,
                        Margin = DefaultMargin,
                        Dock = DockStyle.Fill,
                        DropDownStyle = ComboBoxStyle.DropDownList,
                        Font = new System.Drawing.Font("Tahoma", 8.25F)
                    };

                    foreach (var value in _values)
                    {
                        if (value.Value == Separator)
                            cb.SetSeparator(_values.IndexOf(value));
                        else
                            cb.AddValue(value);
                    }

                    cb.SelectedIndex = 0;
                    // These name the pair's Value and Key properties, so the title is displayed
                    // and the Guid is the item's value.
                    cb.DisplayMember = "Value";
                    cb.ValueMember = "Key";
                    _control = cb;
                }
                return _control;
            }
        }
    }
}
