/*
 * Offers a choice among enum values as a drop-down input and keeps the selected position in a list
 * of allowed values. The list starts as every value of the enum, and a constructor can narrow it
 * to a subset. The initial value must be in that list or construction throws. The combo box is
 * built on first access to Control, filled with texts from the converter, and writes the user's
 * selection back into the stored index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LorvoMex;
using ZALVITRO.FormsUtilities.Controls;
using JetBrains.ReSharper.Annotations;

namespace Torvivia.WindowsClient
{
	public sealed class EnumComboBoxValue<TEnum> : InputValue where TEnum : struct, IComparable, IFormattable, IConvertible
	{
		[NotNull]
		private static readonly string TypeName;
		[NotNull]
		private readonly List<TEnum> _dataSource = new List<TEnum>((TEnum[])Enum.GetValues(typeof(TEnum)));
		/// <summary>
		/// The default text is a resource looked up by type name, a dot and the value name, e.g.
		/// "Color.Red" for value Red of an enum named Color.
		/// </summary>
		private readonly Converter<TEnum, string> _toString = el => ResourceStrings.Get(TypeName + el);

		private int SelectedIndex
		{
			set
			{
				if (value < 0 || value >= _dataSource.Count) throw new ArgumentOutOfRangeException();
				_selectedIndex = value;
			}
		}
		private int _selectedIndex;
		[NotNull]
		public TEnum SelectedValue
		{
			get { return _dataSource[_selectedIndex]; }
			set
			{
				int index = _dataSource.IndexOf(value);
				if (index < 0) throw new ArgumentException(@"dataSource must contain value.");
				_selectedIndex = index;
			}
		}
		[NotNull]
		private TEnum[] DataSource { get { return _dataSource.ToArray(); } }
		[NotNull]
		private Control _control;

		#region .ctors

		static EnumComboBoxValue()
		{
			// The generic constraints also admit structs that are not enums, so type
			// initialization fails for such a type argument.
			if (!typeof(TEnum).IsEnum) throw new System.Data.ConstraintException(typeof(TEnum).Name + " is not an enum type.");

			TypeName = typeof(TEnum).Name + '.';
		}

		public EnumComboBoxValue([NotNull] TEnum[] dataSource, TEnum selectedValue, Converter<TEnum, string> valueToStringConverter = null)
		{
			if (dataSource == null) throw new ArgumentNullException("dataSource");
			if (dataSource.Length <= 0) throw new ArgumentException(@"There must be at least one value in dataSource.", "dataSource");

			// Only values also present in dataSource are kept, in the order Enum.GetValues
			// returns, not the argument's order. Duplicates in the argument change nothing.
			_dataSource.RemoveAll(v => Array.IndexOf(dataSource, v) < 0);
			_dataSource.TrimExcess();

			// This runs after filtering, so a selectedValue missing from dataSource throws
			// ArgumentException.
			SelectedValue = selectedValue;
			if (valueToStringConverter != null)
				_toString = valueToStringConverter;
		}

		/// <summary>
		/// All values of the enum stay selectable.
		/// </summary>
		public EnumComboBoxValue(TEnum selectedValue, Converter<TEnum, string> valueToStringConverter = null)
		{
			SelectedValue = selectedValue;
			if(valueToStringConverter != null)
				_toString = valueToStringConverter;
		}
		#endregion

		#region InputValue

		public override Control Control
		{
			get
			{
				if (_control == null)
				{
					var cb = new ComboBoxEx
								 {
									 DropDownStyle = ComboBoxStyle.DropDownList,
									 Dock = DockStyle.Fill,
									 Margin = DefaultMargin
								 };
					// Items are added in _dataSource order, so combo box indexes match
					// _selectedIndex.
					cb.Items.AddRange(Array.ConvertAll(DataSource, el => new InputDialogGBase<TEnum>.ComboBoxValue(_toString(el), el)));
					cb.SelectedIndex = _selectedIndex;
					// Selections made in the control pass through the range-checked setter, so
					// SelectedValue follows the user's choice.
					cb.SelectedIndexChanged += (s, e) => SelectedIndex = cb.SelectedIndex;
					_control = cb;
				}
				return _control;
			}
		}

		#endregion
	}
}
