/*
 * Edits a signed 64-bit integer that stands for a fixed-point number: the stored value is the
 * shown number times 10 to the power DecimalPlaces, so 12.34 with four places is held as 123400.
 * Typed characters, pasted text, dropped text and Text assignments are filtered down to digits,
 * the culture's separators and its negative sign, and WM_SETTEXT reaches the base control only
 * while SetText runs. Each text change is reparsed by TryGetValue, which updates the last valid
 * value, the back colour and the two change events. Focus and drag state choose the format: a
 * plain or grouped edit format while focused or dragged over, the Format property otherwise, and
 * entering or leaving rewrites the text from the last valid value. Arrow and page keys step the
 * value by fixed amounts.
 */
#pragma warning disable 1591

namespace LanbeVo
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using ZALVITRO.Utilities;
    using JetBrains.ReSharper.Annotations;

    public class LongTextBox : TextBox
    {
        /// <summary>
        /// Indexed by character code below 58: true for the control codes marked (select all, copy,
        /// backspace, paste, cut, undo) and for the ASCII digits, so WM_CHAR lets these through
        /// without a culture lookup; codes from 32 up that are false here still get a second chance
        /// through IsValidVisibleChar.
        /// </summary>
        private static readonly bool[] AlwaysValidChars = new bool[]
        {
            false,
            true,   // Ctrl+A
            false,
            true,   // Ctrl+C
            false,
            false,
            false,
            false,
            true,   // Backspace
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            true,   // Ctrl+V
            false,
            true,   // Ctrl+X
            false,
            true,   // Ctrl+Z
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            false,
            true,   // '0'
            true,   // '1'
            true,   // '2'
            true,   // '3'
            true,   // '4'
            true,   // '5'
            true,   // '6'
            true,   // '7'
            true,   // '8'
            true    // '9'
        };

        /// <summary>
        /// Validity from the latest parse; OnTextChanged compares against it so the colour and
        /// ValueValidityChanged change only on a transition.
        /// </summary>
        private NumericValueValidity _valueValidity;
        /// <summary>
        /// Raw scaled value of the last text that parsed as valid, null after empty text. Invalid
        /// text leaves it untouched, and focus changes and drops rewrite the text from it, which
        /// reverts any invalid edit.
        /// </summary>
        private long? _lastValidValue;
        /// <summary>
        /// True only while SetText runs; WndProc drops WM_SETTEXT while it is false.
        /// </summary>
        private bool _setText;
        /// <summary>
        /// Caret position for the WM_SETTEXT handler: null means end of text, a negative number
        /// counts back from the end.
        /// </summary>
        private int? _selectionStart;
        /// <summary>
        /// Either this or _dragEntered being true switches formatting from the display format to
        /// the edit format.
        /// </summary>
        private bool _entered;
        private bool _dragEntered;
        /// <summary>
        /// Set by the Format setter; chooses the grouped N edit format over the plain F one.
        /// </summary>
        private bool _useThousands;
        private string _leavedFormat;
        private EventHandler<ValueChangedEventArgs<long?>> _valueChandedEvent;
        private EventHandler<ValueChangedEventArgs<NumericValueValidity>> _valueValidityChangedEvent;
        /// <summary>
        /// 10^DecimalPlaces as a decimal; raw value divided by it gives the shown number.
        /// </summary>
        private decimal _factor;
        /// <summary>
        /// Raw amounts for one, ten, hundred and thousand whole units, all derived in the
        /// DecimalPlaces setter and used by the key steps.
        /// </summary>
        private long _increment1;
        private long _increment10;
        private long _increment100;
        private long _increment1000;
        /// <summary>
        /// "F" and "N" with DecimalPlaces digits, so edited text carries every stored digit and
        /// parses back to the same raw value.
        /// </summary>
        private string _simpleFormat;
        private string _thousandsFormat;
        private byte _decimalPlaces;
        private Color _validValueBackColor;
        private Color _invalidValueBackColor;

        /// <summary>
        /// Accepts digits plus any character that occurs anywhere in the current culture's decimal
        /// separator, group separator or negative sign, so each character of a multi-character
        /// separator passes on its own.
        /// </summary>
        private static bool IsValidVisibleChar(char ch)
        {
            if (char.IsDigit(ch))
                return true;

            var valueOfChar = new string(ch, 1);
            var currentInfo = NumberFormatInfo.CurrentInfo;
            return currentInfo.NumberDecimalSeparator.Contains(valueOfChar)
                || currentInfo.NumberGroupSeparator.Contains(valueOfChar)
                || currentInfo.NegativeSign.Contains(valueOfChar);
        }

        /// <summary>
        /// Keeps the first run of accepted characters: rejected characters before it are skipped,
        /// the first rejected one after it ends it. Example: "abc-1,234 kg" gives "-1,234" in a
        /// culture with comma grouping. Returns null for null, empty or text with no accepted
        /// character.
        /// </summary>
        private static string GetValidText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return null;

            var builder = new StringBuilder(text.Length);
            var wasDigit = false;

            foreach (var ch in text)
            {
                if (IsValidVisibleChar(ch))
                {
                    builder.Append(ch);
                    // Set by any accepted character, not only digits, so a lone "-" or separator
                    // still counts as a run.
                    wasDigit = true;
                }
                else if (wasDigit)
                {
                    break;
                }
            }

            if (!wasDigit)
            {
                return null;
            }

            return builder.ToString();
        }

        /// <summary>
        /// Prefers Unicode text, then ANSI text, then OEM text; data that has none of these, or
        /// whose payload is not a string, yields null.
        /// </summary>
        private static string GetValidText(IDataObject data)
        {
            if (data == null)
                return null;
            string text;
            if (data.GetDataPresent(DataFormats.UnicodeText))
            {
                text = data.GetData(DataFormats.UnicodeText) as string;
            }
            else if (data.GetDataPresent(DataFormats.Text))
            {
                text = data.GetData(DataFormats.Text) as string;
            }
            else if (data.GetDataPresent(DataFormats.OemText))
            {
                text = data.GetData(DataFormats.OemText) as string;
            }
            else
            {
                return null;
            }
            return GetValidText(text);
        }

        /// <summary>
        /// Any exception from clipboard access yields null, which WndProc treats as nothing to
        /// paste.
        /// </summary>
        private static string GetValidClipboardText()
        {
            try
            {
                // ReSharper disable once AssignNullToNotNullAttribute
                return GetValidText(Clipboard.GetDataObject());
            }
            catch
            {
                return null;
            }
        }
        
        /// <summary>
        /// DecimalPlaces is set last because it computes the factor, increments and edit formats
        /// that every parse and format depends on, and it runs a first parse of the empty text.
        /// </summary>
        public LongTextBox()
        {
            AllowDrop = true;
            BackColor = _validValueBackColor = Color.White;
            _invalidValueBackColor = Color.Orange;
            DecimalPlaces = 4;
        }

        /// <summary>
        /// The flag lets the WM_SETTEXT handler in WndProc pass the message on and then place the
        /// caret from selectionStart; the finally clears it even if the assignment throws.
        /// </summary>
        private void SetText(string text, int? selectionStart = default(int?))
        {
            _setText = true;
            _selectionStart = selectionStart;
            try
            {
                base.Text = text;
            }
            finally
            {
                _setText = false;
            }
        }

        /// <summary>
        /// Edit format while focused or dragged over, the display format from Format otherwise.
        /// </summary>
        private string CurrentFormat
        {
            get
            {
                Debug.Assert(!_useThousands || _thousandsFormat != null);
                Debug.Assert(_useThousands || _simpleFormat != null);

                return _entered || _dragEntered
                    ? _useThousands ? _thousandsFormat : _simpleFormat
                    : _leavedFormat;
            }
        }

        /// <summary>
        /// Returns Valid with null for empty text, with a raw scaled value when the text parses,
        /// and ToLow or ToHigh when it parses but does not fit a long after scaling.
        /// </summary>
        private NumericValueValidity TryGetValue(out long? value)
        {
            value = null;

            var text = base.Text;

            if (string.IsNullOrEmpty(text))
                return NumericValueValidity.Valid;

            // A lone minus sign counts as 0, so a negative number can be typed one character at a
            // time without turning the box invalid.
            if (text == "-")
            {
                value = 0;
                return NumericValueValidity.Valid;
            }

            // Display text may drop digits, so it is matched against the last valid value
            // formatted the same way before parsing. Example: Format "F0", four places, raw 12345
            // shows "1"; parsing "1" would give 10000, the match keeps 12345.
            if (_lastValidValue != null && !_entered && !_dragEntered)
            {
                var lastValidValueString = (_lastValidValue.Value / _factor)
                    .ToString(_leavedFormat, CultureInfo.CurrentCulture);
                if (text == lastValidValueString)
                {
                    value = _lastValidValue;
                    return NumericValueValidity.Valid;
                }
            }

            decimal decimalValue;
            // Only a leading sign, the decimal separator and group separators are allowed; spaces,
            // currency symbols and exponents make the text Invalid.
            if (!decimal.TryParse(text, 
                NumberStyles.AllowLeadingSign |
                NumberStyles.AllowDecimalPoint |
                NumberStyles.AllowThousands,
                CultureInfo.CurrentCulture, 
                out decimalValue))
            {
                return NumericValueValidity.Invalid;
            }

            try
            {
                // Scales by ten once per decimal place; a decimal overflow here is caught below
                // just like the long range check.
                for (int i = _decimalPlaces; --i >= 0; )
                    decimalValue *= 10;
                // Digits beyond DecimalPlaces are rounded half to even: "1.23455" with four places
                // becomes 12345.5, then 12346.
                decimalValue = Math.Round(decimalValue);
                if (decimalValue < long.MinValue || decimalValue > long.MaxValue)
                {
                    throw new OverflowException();
                }
            }
            catch (OverflowException)
            {
                // On overflow decimalValue still has the sign of the parsed number, which picks
                // the direction.
                return decimalValue < 0
                    ? NumericValueValidity.ToLow : NumericValueValidity.ToHigh;
            }

            value = (long)decimalValue;
            return NumericValueValidity.Valid;
        }

        /// <summary>
        /// Any exception while reading the dragged data yields null, which the drag handlers treat
        /// as nothing droppable.
        /// </summary>
        private static string GetValidDraggedText(DragEventArgs drgEvent)
        {
            try
            {
                return GetValidText(drgEvent.Data);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Sets the drag flag before rewriting the text so Value formats it in the edit format
        /// while the drag hovers.
        /// </summary>
        protected override void OnDragEnter(DragEventArgs drgEvent)
        {
            _dragEntered = true;

            var text = GetValidDraggedText(drgEvent);
            if (text != null)
            {
                Value = _lastValidValue;
                // Offers only copy or move, and only those the source allows.
                drgEvent.Effect = drgEvent.AllowedEffect 
                    & (DragDropEffects.Copy | DragDropEffects.Move);
            }
            else
            {
                drgEvent.Effect = DragDropEffects.None;
            }

            base.OnDragEnter(drgEvent);
        }

        /// <summary>
        /// Clearing the flag first makes Value restore the display format, unless the control is
        /// focused.
        /// </summary>
        protected override void OnDragLeave(EventArgs e)
        {
            _dragEntered = false;
            Value = _lastValidValue;
            base.OnDragLeave(e);
        }

        protected override void OnDragDrop(DragEventArgs drgEvent)
        {
            // The flag is cleared before the final rewrite so a drop onto an unfocused box ends in
            // the display format.
            _dragEntered = false;

            var text = GetValidDraggedText(drgEvent);
            if (text != null)
            {
                // ReSharper disable once PossibleInvalidOperationException
                // ReSharper disable once AssignNullToNotNullAttribute
                var charIndexFromPosition = GetCharIndexFromPosition(PointToClient(new Point(drgEvent.X, drgEvent.Y)));
                // Inserts the filtered text at the character under the drop point and leaves the
                // caret at the start of the insertion.
                SetText(base.Text.Insert(charIndexFromPosition, text), charIndexFromPosition);
                // Reports Copy whatever effect was offered on entry.
                drgEvent.Effect = DragDropEffects.Copy;
            }
            else
            {
                drgEvent.Effect = DragDropEffects.None;
            }
            // Rewrites the text from the last valid value: a drop that parsed is reformatted, one
            // that did not is reverted.
            Value = _lastValidValue;

            base.OnDragDrop(drgEvent);
        }

        /// <summary>
        /// Filters typed characters and pastes, and lets WM_SETTEXT through only from SetText;
        /// every other message goes to the base control.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x201: // WM_LBUTTONDOWN
                    base.WndProc(ref m);
                    break;
                case 0x102: // WM_CHAR
                {
                    // For WM_CHAR, WParam holds the character code.
                    var keyValue = (int)m.WParam;
                    // Unaccepted characters are dropped by not passing the message on.
                    if (keyValue < AlwaysValidChars.Length && AlwaysValidChars[keyValue]
                                || keyValue >= 32 && IsValidVisibleChar((char) keyValue))
                    {
                        base.WndProc(ref m);
                    }
                    break;
                }
                // The base control never sees WM_PASTE: the filtered clipboard text replaces the
                // selection through SetText, and a null result or an unchanged text swallows the
                // paste.
                case 0x302: // WM_PASTE
                    {
                        var validPasteText = GetValidClipboardText();

                        if (validPasteText != null)
                        {
                            var text = Text;
                            var resultText = text;
                            var start = SelectionStart;

                            if (SelectionLength > 0)
                                resultText = resultText.Remove(start, SelectionLength);

                            if (validPasteText.Length > 0)
                            {
                                resultText = resultText.Insert(start, validPasteText);
                                // The caret ends just after the pasted text.
                                start += validPasteText.Length;
                            }

                            if (resultText != text)
                            {
                                SetText(resultText, start);
                                return;
                            }
                        }
                        break;
                    }
                case 12: // WM_SETTEXT
                    // Outside SetText the message is dropped, so the text changes only through
                    // SetText.
                    if (_setText)
                    {
                        base.WndProc(ref m);
                        SelectionLength = 0;
                        // Example: _selectionStart -5 on "13.3400" (length 7) puts the caret at 2,
                        // between "13" and the separator; a negative offset larger than the text
                        // clamps to 0.
                        SelectionStart = _selectionStart == null
                            ? TextLength
                            : _selectionStart < 0
                                ? Math.Max(0, TextLength + _selectionStart.Value)
                                : _selectionStart.Value;
                    }
                    break;
                default:
                    base.WndProc(ref m);
                    break;
            }
        }

        /// <summary>
        /// Step keys: Up and Down move one whole unit, PageUp and PageDown ten, Ctrl+Up and
        /// Ctrl+Down one raw unit, Ctrl+PageUp and Ctrl+PageDown a hundred, with Shift a thousand.
        /// Text out of range snaps to the nearest limit instead; invalid or empty text is left as
        /// is.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            var handle = true;

            switch (e.KeyData)
            {
                // Example: four places, "12.3400" is raw 123400; adding 10000 gives 133400, shown
                // as "13.3400".
                case Keys.Up:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    // Text below range snaps to the smallest value when stepping up.
                    if (validity == NumericValueValidity.ToLow)
                    {
                        var minValue = (long.MinValue / _factor).ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(minValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value <= long.MaxValue - _increment1)
                    {
                        decimal val = (oldValue.Value + _increment1) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        // Negative offsets count from the end: -1 - DecimalPlaces puts the caret
                        // just after the ones digit, and with no decimals null puts it at the end,
                        // the same digit.
                        SetText(newValue, _decimalPlaces > 0 ? -1 - _decimalPlaces : (int?)null);
                    }
                    break;
                }
                case Keys.Down:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    // Text above range snaps to the largest value when stepping down.
                    if (validity == NumericValueValidity.ToHigh)
                    {
						decimal val = long.MaxValue / _factor;
						var maxValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(maxValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value >= long.MinValue + _increment1)
                    {
                        decimal val = (oldValue.Value - _increment1) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(newValue, _decimalPlaces > 0 ? -1 - _decimalPlaces : (int?)null);
                    }
                    break;
                }
                case Keys.Prior:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToLow)
                    {
						decimal val = long.MinValue / _factor;
						var minValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(minValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value <= long.MaxValue - _increment10)
                    {
                        decimal val = (oldValue.Value + _increment10) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        // -2 - DecimalPlaces, or -1 with no decimals, puts the caret just after
                        // the tens digit, the one this step changed.
                        SetText(newValue, _decimalPlaces > 0 ? -2 - _decimalPlaces : -1);
                    }
                    break;
                }
                case Keys.Next:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToHigh)
                    {
                        decimal val = long.MaxValue / _factor;
						var maxValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(maxValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value >= long.MinValue + _increment10)
                    {
                        decimal val = (oldValue.Value - _increment10) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(newValue, _decimalPlaces > 0 ? -2 - _decimalPlaces : -1);
                    }
                    break;
                }
                case Keys.Control | Keys.Up:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToLow)
                    {
                        decimal val = long.MinValue / _factor;
						var minValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(minValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value <= long.MaxValue - 1)
                    {
                        // Ctrl+Up adds a single raw unit, the last decimal digit, and leaves the
                        // caret at the end.
                        decimal val = (oldValue.Value + 1) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(newValue);
                    }
                    break;
                }
                case Keys.Control | Keys.Down:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToHigh)
                    {
                        decimal val = long.MaxValue / _factor;
						var maxValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(maxValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value > long.MinValue)
                    {
                        decimal val = (oldValue.Value - 1) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(newValue);
                    }
                    break;
                }
                case Keys.Control | Keys.Prior:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToLow)
                    {
                        decimal val = long.MinValue / _factor;
						var minValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(minValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value <= long.MaxValue - _increment100)
                    {
                        decimal val = (oldValue.Value + _increment100) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        // Caret lands just after the hundreds digit.
                        SetText(newValue, _decimalPlaces > 0 ? -3 - _decimalPlaces : -2);
                    }
                    break;
                }
                case Keys.Control | Keys.Shift | Keys.Prior:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToLow)
                    {
                        decimal val = long.MinValue / _factor;
                        var minValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(minValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value <= long.MaxValue - _increment1000)
                    {
                        decimal val = (oldValue.Value + _increment1000) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        // Caret lands just after the thousands digit.
                        SetText(newValue, _decimalPlaces > 0 ? -4 - _decimalPlaces : -3);
                    }
                    break;
                }
                case Keys.Control | Keys.Next:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToHigh)
                    {
                        decimal val = long.MaxValue / _factor;
						var maxValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(maxValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value >= long.MinValue + _increment100)
                    {
                        decimal val = (oldValue.Value - _increment100) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(newValue, _decimalPlaces > 0 ? -3 - _decimalPlaces : -2);
                    }
                    break;
                }
                case Keys.Control | Keys.Shift | Keys.Next:
                {
                    long? oldValue;
                    var validity = TryGetValue(out oldValue);
                    if (validity == NumericValueValidity.ToHigh)
                    {
                        decimal val = long.MaxValue / _factor;
						var maxValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(maxValue);
                    }
                    else if (validity == NumericValueValidity.Valid && oldValue.HasValue
                        && oldValue.Value >= long.MinValue + _increment1000)
                    {
                        decimal val = (oldValue.Value - _increment1000) / _factor;
                        var newValue = val.ToString(CurrentFormat, CultureInfo.CurrentCulture);
                        SetText(newValue, _decimalPlaces > 0 ? -4 - _decimalPlaces : -3);
                    }
                    break;
                }
                default:
                    handle = false;
                    break;
            }

            // Each step key is consumed even when nothing changed, so the caret does not move and
            // no character is produced.
            if (handle)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }

            base.OnKeyDown(e);
        }

        /// <summary>
        /// Subscribers of TextChanged run before the value is reparsed.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            OnTextChanged();
        }

        /// <summary>
        /// Setting the flag first makes Value rewrite the text in the edit format, replacing any
        /// invalid text with the last valid value.
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            _entered = true;
            Value = _lastValidValue;
            base.OnEnter(e);
        }

        /// <summary>
        /// Clearing the flag first makes Value write the display format; an invalid edit is
        /// reverted to the last valid value.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            _entered = false;
            Value = _lastValidValue;
            base.OnLeave(e);
        }

        /// <summary>
        /// Reparses the text and updates state before raising any event, so handlers see the new
        /// value, validity and colour; ValueChanged fires before ValueValidityChanged. An invalid
        /// parse keeps the old value.
        /// </summary>
        private void OnTextChanged()
        {
            ValueChangedEventArgs<long?> valueChangedEventArgs = null;
            ValueChangedEventArgs<NumericValueValidity> valueValidityChangedEventArgs = null;

            try
            {
                long? value;
                var validity = TryGetValue(out value);

                if (validity == NumericValueValidity.Valid)
                {
                    // Empty text gives null, so ValueChanged can report null even when AllowEmpty
                    // is false and the Value getter returns 0.
                    if (_lastValidValue != value)
                    {
                        valueChangedEventArgs = new ValueChangedEventArgs<long?>(_lastValidValue, value);
                    }
                    _lastValidValue = value;
                }

                if (validity == _valueValidity)
                {
                    // Returning here still raises ValueChanged from the finally block.
                    return;
                }

                BackColor = validity == NumericValueValidity.Valid 
                    ? _validValueBackColor : _invalidValueBackColor;
                
                valueValidityChangedEventArgs = new ValueChangedEventArgs<NumericValueValidity>(_valueValidity, validity);
                _valueValidity = validity;
            }
            finally
            {
                if (valueChangedEventArgs != null)
                    _valueChandedEvent.InvokeEvent(this, valueChangedEventArgs);

                if (valueValidityChangedEventArgs != null)
                    _valueValidityChangedEvent.InvokeEvent(this, valueValidityChangedEventArgs);
            }
        }
        
        /// <summary>
        /// Lets Value be null; otherwise a null value reads as 0 and is written as 0.
        /// </summary>
        [DefaultValue(false)]
		[Category("Behavior")]
		[PublicAPI]
        public bool AllowEmpty { get; set; }

        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue((string)null)]
        public string Format
        {
            get { return _leavedFormat; }
            // Formatting zero with the new format throws for an invalid one before anything is
            // stored. A null format falls back to the general format.
            set
            {
                // checking value for exception if format is invalid
                decimal zero = 0;
                zero.ToString(value, CultureInfo.CurrentCulture);
                _leavedFormat = value;
                // C or N standard formats with up to two digits of precision, or any format with a
                // comma, switch editing to the grouped N format.
                _useThousands = !string.IsNullOrWhiteSpace(value) 
                    && (Regex.IsMatch(value, @"\A[CNcn][0-9]{0,2}\z") || value.IndexOf(',') >= 0);
            }
        }

        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long? Value
        {
            // Raw scaled value; 12.34 with four places reads as 123400.
            get { return _lastValidValue == null && !AllowEmpty ? 0 : _lastValidValue; }
            set
            {
                // Null clears the text only with AllowEmpty; otherwise it is written as 0.
                if (AllowEmpty && value == null)
                {
                    SetText(string.Empty);
                    return;
                }
                
                var realValue = (decimal?)value / _factor;
                var textValue = realValue
                               .GetValueOrDefault()
                               .ToString(_useThousands
                                             ? _thousandsFormat
                                             : _simpleFormat,
                                         CultureInfo.CurrentCulture);

                // Writing the edit format first makes OnTextChanged store the exact value, so the
                // display text written next matches it in TryGetValue instead of being reparsed
                // with lost digits.
                SetText(textValue);

                // Focused or dragged over, the edit format stays.
                if (!_entered && !_dragEntered)
                {
                    var validTextValue = realValue
                                         .GetValueOrDefault()
                                         .ToString(_leavedFormat,
                                                   CultureInfo.CurrentCulture);
                    SetText(validTextValue);
                }
            }
        }
        
        public event EventHandler<ValueChangedEventArgs<long?>> ValueChanged
        {
            // Synchronized accessors lock on this instance while changing the handler list.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _valueChandedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _valueChandedEvent -= value; }
        }

        public event EventHandler<ValueChangedEventArgs<NumericValueValidity>> ValueValidityChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { _valueValidityChangedEvent += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { _valueValidityChangedEvent -= value; }
        }

        public override string Text
        {
            get { return base.Text; }
            // Blank text clears the box. Other text is cut to its first run of accepted characters
            // and the caret goes to 0; text with no accepted character leaves the box unchanged.
            set
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    SetText(string.Empty);
                    return;
                }
                value = GetValidText(value);
                if (value != null)
                {
                    SetText(value, 0);
                    // When unfocused and the new text parsed, it is reformatted into the display
                    // format.
                    if (_valueValidity == NumericValueValidity.Valid && !_entered && !_dragEntered)
                    {
                        Value = _lastValidValue;
                    }
                }
            }
        }

        [Range(0, 18)]
        [Category("Data")]
        [DefaultValue((byte)4)]
		[PublicAPI]
        public byte DecimalPlaces
        {
            get { return _decimalPlaces; }
            // Recomputes the factor, step amounts and edit formats, then reparses the current text
            // without reformatting it, so the same text gives a new raw value: "1.5" is 15000 with
            // four places, 150 with two.
            set
            {
                // 18 is the largest count for which ten to that power still fits in a long.
                if (value > 18)
                {
                    throw new ArgumentOutOfRangeException();
                }

                _decimalPlaces = value;
                _factor = 1;
                _increment1 = 1;
                _simpleFormat = "F" + value;
                _thousandsFormat = "N" + value;
                for (int i = value; --i >= 0; )
                {
                    _factor *= 10;
                    _increment1 *= 10;
                }
                _increment10 = _increment1 * 10;
                _increment100 = _increment10 * 10;
                _increment1000 = _increment100 * 10;

                OnTextChanged();
            }
        }

        [Category("Appearance")]
        [PublicAPI]
        [DefaultValue(typeof(Color), "White")]
        public Color ValidValueBackColor
        {
            get { return _validValueBackColor; }
            set
            {
                // The new colour shows at once only if the box is currently in the matching state;
                // the same holds for InvalidValueBackColor.
                _validValueBackColor = value;
                if (_valueValidity == NumericValueValidity.Valid)
                    BackColor = value;
            }
        }

        [PublicAPI]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Orange")]
        public Color InvalidValueBackColor
        {
            get { return _invalidValueBackColor; }
            set
            {
                _invalidValueBackColor = value;
                if (_valueValidity != NumericValueValidity.Valid)
                    BackColor = value;
            }
        }

        /// <summary>
        /// Overridden so the designer default matches the constructor, which enables dropping.
        /// </summary>
        [DefaultValue(true)]
        public override bool AllowDrop
        {
            get { return base.AllowDrop; }
            set { base.AllowDrop = value; }
        }

        /// <summary>
        /// Hidden from the designer and editor along with the other inherited text-box options
        /// below that do not apply to a single-line numeric box.
        /// </summary>
        [DefaultValue(false)]
        [PublicAPI]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool AcceptsReturn
        {
            get { return base.AcceptsReturn; }
            set { base.AcceptsReturn = value; }
        }

        [DefaultValue(false)]
		[PublicAPI]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public new bool AcceptsTab
        {
            get { return base.AcceptsTab; }
            set { base.AcceptsTab = value; }
        }

        /// <summary>
        /// Hidden because OnTextChanged drives it from the validity colours.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public override Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        [DefaultValue(CharacterCasing.Normal)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[PublicAPI]
        public new CharacterCasing CharacterCasing
        {
            get { return base.CharacterCasing; }
            set { base.CharacterCasing = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        [DefaultValue(false)]
        public override bool Multiline
        {
            // Always reads false; setting true throws, setting false passes through.
            get { return false; }
            set
            {
                if (value)
                {
                    throw new NotSupportedException();
                }
                base.Multiline = false;
            }
        }

        [DefaultValue(true)]
        [PublicAPI]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool WordWrap
        {
            get { return base.WordWrap; }
            set { base.WordWrap = value; }
        }
    }
}
#pragma warning restore 1591
