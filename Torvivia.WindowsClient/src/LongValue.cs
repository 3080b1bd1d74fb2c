/*
 * Holds an optional long that is edited through a LongTextBox built on the first read of Control,
 * and the box's ValueChanged event writes the new value back. The constructor caps decimalPlaces
 * at 18 and turns null into zero when empty input is not allowed.
 */
using System;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    public class LongValue : InputValue
    {
        public long? Value { get; private set; }

        private readonly byte _decimalPlaces;
        private readonly string _format;
        private readonly bool _allowEmpty;

        private LongTextBox _control;

        public LongValue(long? value, byte decimalPlaces, string format, bool allowEmpty = true)
        {
            if (decimalPlaces > 18)
                throw new ArgumentOutOfRangeException("decimalPlaces");

            if (!allowEmpty && value == null)
                value = 0;

            // Dividing by 10 once per decimal place gives the shown magnitude, and a nonzero
            // result smaller than 1 in size is rejected. For example, 5 with 2 places gives 0.05
            // and throws, while 150 gives 1.5 and passes.
            if (decimalPlaces > 0 && value != null && value != 0)
            {
                decimal tmpValue = value.Value;
                for (int i = decimalPlaces; --i >= 0; )
                    tmpValue /= 10;

                if (-1 < tmpValue && tmpValue < 1)
                    throw new ArgumentException();
            }

            _decimalPlaces = decimalPlaces;
            _format = format;
            _allowEmpty = allowEmpty;
            Value = value;
        }

        public override Control Control
        {
            get
            {
                if (_control == null)
                {
                    _control = new LongTextBox
                    {
                        AllowEmpty = _allowEmpty,
                        Margin = DefaultMargin,
                        Format = _format,
						DecimalPlaces = _decimalPlaces,
                        Value = Value
                    };
                    _control.ValueChanged += (sender, args) => Value = (long?)args.NewValue;
                }
                return _control;
            }
        }
    }
}
