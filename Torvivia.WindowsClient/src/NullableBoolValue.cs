/*
 * Edits a bool? through a three-state CheckBox that is built on the first read of Control.
 * Indeterminate maps to null, and Checked or Unchecked map to true or false.
 */
using System;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    public class NullableBoolValue : InputValue
    {
        public bool? Value { get; private set; }

        private Control _control;
        private readonly string _threeStateText;

        public NullableBoolValue(bool? value, string threeStateText = null)
        {
            Value = value;
            _threeStateText = threeStateText;
        }

        public override Control Control
        {
            get
            {
                if (_control == null)
                {
                    var cb = new CheckBox
                    {
                        CheckState = Value == null ? CheckState.Indeterminate : (Value.Value ? CheckState.Checked : CheckState.Unchecked),
                        TextAlign = System.Drawing.ContentAlignment.MiddleRight,
                        Text = Value == null ? _threeStateText : String.Empty,
                        Margin = DefaultMargin,
                        ThreeState = true,
                        AutoSize = true
                    };
                    cb.CheckStateChanged += (sender, args) =>
                    {
                        Value = cb.CheckState == CheckState.Indeterminate ? (bool?)null : cb.CheckState == CheckState.Checked;
                        // Each state change updates Value first and then the caption, so the text
                        // keeps the same null rule it had when the box was built.
                        cb.Text = Value == null ? _threeStateText : String.Empty;
                    };
                    _control = cb;
                }
                return _control;
            }
        }
    }
}
