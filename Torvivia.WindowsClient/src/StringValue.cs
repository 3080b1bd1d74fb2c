/*
 * Holds one string input and builds, on first use, the WinForms text control that matches its
 * Type. Edits flow back through the Value setter, which keeps null only for the nullable types.
 * For every type except MultiLine, the setter also collapses each run of line-break characters
 * into one space. DataSource and NullComment are read when the control is built, so they must be
 * set before Control is first read.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using LanbeVo;
using ZALVITRO.FormsUtilities.Controls;
using ZALVITRO.Utilities;

namespace Torvivia.WindowsClient
{
    /// <summary>
    /// Um campo de texto antecedido pelo <see cref="InputValue.Description"/>.
    /// </summary>
    public sealed class StringValue : InputValue
    {
        public enum Type
        {
            /// <summary>
            /// May be neither null nor empty.
            /// </summary>
            SingleLine,
            /// <summary>
            /// May be neither null nor empty.
            /// </summary>
            SingleLineWithDataSource,
            /// <summary>
            /// May be null but not empty.
            /// </summary>
            NullableSingleLine,
            /// <summary>
            /// May be null but not empty.
            /// </summary>
            NullableSingleLineWithDataSource,
            /// <summary>
            /// Keeps line breaks; every other type has them replaced by spaces in the Value setter.
            /// </summary>
            MultiLine,
            /// <summary>
            /// May be neither null nor empty.
            /// </summary>
            Password
        }

        private readonly Type _type;
        /// <summary>
        /// Defaults to 32767, the standard WinForms TextBox limit, and is passed to whichever
        /// control gets built.
        /// </summary>
        private readonly int _maxLength;
        private readonly bool _overrideTextOnSelect;
        private string _value;
        private Control _control;

        /// <param name="type">tells whether the value may be null.</param>
        /// <param name="overrideTextOnSelect">true means that when the selected index changes (combobox with data source), the text is updated just like the value</param>
        public StringValue(Type type, int maxLength = 32767, bool overrideTextOnSelect = false)
        {
            _type = type;
            _maxLength = maxLength;
            _overrideTextOnSelect = overrideTextOnSelect;
        }

        public string Value
        {
            get { return _value; }
            set
            {
                // Null is kept only for the two nullable types; for any other type, null goes on
                // to TrimToEmpty.
                if(value == null && (_type == Type.NullableSingleLine || _type == Type.NullableSingleLineWithDataSource))
                    _value = null;
                else
                {
                    value = value.TrimToEmpty();
                    if(_type != Type.MultiLine)
                        value = FindNewLines.Replace(value, " ");
                    _value = value;
                }
            }
        }

        /// <summary>
        /// Passed to the commented text boxes of the nullable types, and read only when the control
        /// is built.
        /// </summary>
        public string NullComment { private get; set; }

        /// <summary>
        /// Used only by the two data-source types, and read when the control is built.
        /// </summary>
        public NamedString[] DataSource { private get; set; }

        public override Control Control
        {
            get
            {
                // Built once, so later reads return the same control.
                if (_control == null)
                {
                    switch(_type)
                    {
                        case Type.SingleLine:
                        case Type.MultiLine:
                            var tb = new TextBox
                                         {
                                             Dock = DockStyle.Fill,
                                             Multiline = _type == Type.MultiLine,
                                             Text = _value,
                                             MaxLength = _maxLength
                                         };
                            // Plain text boxes write back only on LostFocus, so Value lags behind
                            // the typed text until focus leaves the box.
                            tb.LostFocus += (s, e) => Value = tb.Text;
                            _control = tb;
                            break;
                        case Type.Password:
                            var pwtb = new TextBox
                            {
                                Dock = DockStyle.Fill, 
                                Text = _value, 
                                UseSystemPasswordChar = true, 
                                MaxLength = _maxLength
                            };
                            pwtb.LostFocus += (s, e) => Value = pwtb.Text;
                            _control = pwtb;
                            break;
                        case Type.SingleLineWithDataSource:
                            var tbwds = new TextBoxWithDataSource(DataSource, _overrideTextOnSelect) {Dock = DockStyle.Fill, Value = _value, MaxLength = _maxLength};
                            // Data-source boxes write back on every ValueChanged instead.
                            tbwds.ValueChanged += (s,e) => Value = tbwds.Value;
                            _control = tbwds;
                            break;
                        case Type.NullableSingleLine:
                            var ctb = new CommentedTextBox { Dock = DockStyle.Fill, CommentText = NullComment, MaxLength = _maxLength};
                            ctb.SetText(_value);
                            // Empty text is turned into null before the setter sees it, so an
                            // empty box is stored as null for this nullable type.
                            ctb.LostFocus += (s, e) => Value = ctb.GetText().EmptyToNull();
                            _control = ctb;
                            break;
                        case Type.NullableSingleLineWithDataSource:
                            var ctbwds = new CommentedTextBoxWithDataSource(DataSource, NullComment, _overrideTextOnSelect) { Dock = DockStyle.Fill, Value = _value, MaxLength = _maxLength };
                            ctbwds.ValueChanged += (s, e) => Value = ctbwds.Value.EmptyToNull();
                            _control = ctbwds;
                            break;
                        default: 
                            throw new NotSupportedValueException<Type>(_type);
                    }
                    // DefaultMargin is applied to every type's control.
                    _control.Margin = DefaultMargin;
                }
                return _control;
            }
        }

        /// <summary>
        /// A character class of ASCII and Unicode line and paragraph break characters. The + makes
        /// a whole run count as one match.
        /// </summary>
        private static readonly Regex FindNewLines = new Regex("[" + '\n' + '\v' + '\f' + '\r' + '\u0085' + '\u2028' + '\u2029' + "]+");
    }
}
