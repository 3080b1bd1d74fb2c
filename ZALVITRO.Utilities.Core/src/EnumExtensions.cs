using System;
using System.ComponentModel;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;
namespace ZALVITRO.Utilities
{
	/// <summary>
	///   Common extensions for enums.
	/// </summary>
	public static partial class EnumExtensions
	{
		/// <summary>
		///   Validates whether an enum is a proper value.
		/// </summary>
		/// <exception cref="InvalidEnumArgumentException">
		///   <paramref name="value"/> is not a proper value of type <typeparamref name="T"/>.
		/// </exception>
		// Not Pure because it throws if value is wrong.
		public static void CheckEnumValue<T>(this T value) where T: struct, IComparable, IFormattable, IConvertible
		{
			// Enum.IsDefined only accepts exact declared values, so a combination of flags such as
			// A | B is rejected here even on a [Flags] enum.
			var enumType = typeof(T);

			if (!Enum.IsDefined(enumType, value))
				throw new InvalidEnumArgumentException("value", value.ToInt32(null), enumType);
		}
	}
}
