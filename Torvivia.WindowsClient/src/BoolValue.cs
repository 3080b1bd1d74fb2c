/*
 * Wraps a bool as an editable input whose CheckBox is built on the first read of Control and then
 * reused, so every toggle of the box writes straight back into Value.
 */
using System;
using System.Windows.Forms;

namespace Torvivia.WindowsClient
{
    public sealed class BoolValue : InputValue
    {
        private Control _control;
        public bool Value { get; private set; }

        public BoolValue(bool value)
        {
            Value = value;
        }

        public override Control Control
        {
            get
            {
                if (_control == null)
                {
                    var cb = new CheckBox
                    {
                        Checked = Value,
                        Text = String.Empty,
                        Margin = DefaultMargin
                    };
                    // Value only follows the box once the control exists; until then it keeps the
                    // constructor's value.
                    cb.CheckedChanged += (s, e) => Value = cb.Checked;
                    _control = cb;
                }
                return _control;
            }
        }
    }
}
