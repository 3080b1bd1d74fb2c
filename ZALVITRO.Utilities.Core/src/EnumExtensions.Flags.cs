/*
 * Splits values of enums marked [Flags] into their single-flag members, and lists those members,
 * using one cached analysis per enum type. The ClassInfo<T> constructor runs once per T. It reads
 * the underlying integer type, keeps only the members that cannot be built by OR-ing other nonzero
 * members, and picks a splitter written for that integer width. The public ToFlags, Flags and
 * IsFlagsEnum methods only forward to that cached instance. For types that are not enums, or not
 * marked [Flags], the constructor returns early, so _toFlags stays BaseExtensions.WrapInArray and
 * _flags stays null.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using ZALVITRO.Utilities;
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
	/// <summary>
	///   Expansion for flag enums.
	/// </summary>
	public static partial class EnumExtensions
	{
		#region Private class

		/// <summary>
		///   Service class to hold flag enum data.
		/// </summary>
		private sealed class ClassInfo<T> where T: struct, IComparable, IFormattable, IConvertible
		{
			// ReSharper disable once StaticFieldInGenericType
			internal static readonly ClassInfo<T> Instance = new ClassInfo<T>();

			[PublicAPI]
			internal readonly bool IsEnum;
			/// <summary>
			/// True only when T is an enum with FlagsAttribute declared on it directly, since
			/// inherited attributes are not searched.
			/// </summary>
			internal readonly bool IsFlags;
			/// <summary>
			/// Cached result of the constructor: the members that no combination of other nonzero
			/// members equals exactly, in the order GetEnumValues returned them. Every splitter
			/// iterates this array.
			/// </summary>
			private readonly T[] _flags;
			/// <summary>
			/// Default used when the constructor returns early; each supported underlying type
			/// replaces it with its matching splitter.
			/// </summary>
			private readonly Func<T, T[]> _toFlags = BaseExtensions.WrapInArray<T>;

			private ClassInfo()
			{
				var enumType = typeof(T);

				IsEnum = enumType.IsEnum;

				if (!IsEnum)
					return;

				IsFlags = enumType.GetCustomAttributes(typeof(FlagsAttribute), false).Length > 0;

				if (!IsFlags)
					return;

				// GetEnumValues returns a T[] at runtime, so the cast succeeds; the order of this
				// array becomes the order of flags in every result.
				var allValues = (T[])enumType.GetEnumValues();
				var baseType = enumType.GetEnumUnderlyingType();
				// 1 << 6 is 64, one slot per bit of the widest underlying type, so a
				// one-member-per-bit enum never regrows the list.
				var flags = new List<T>(1 << 6);

				// Each branch repeats the same analysis at its own width, because T itself
				// supports no bitwise operators and must go through IConvertible.
				if (baseType == typeof(int))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToInt32(null);

						if (x == 0)
							continue;

						// OR of every other nonzero member whose bits all lie inside x.
						var compositeXValue = 0;

						foreach (var broken in allValues)
						{
							var y = broken.ToInt32(null);

							// Zero members are skipped both as candidates and as parts, and y != x
							// keeps a member from covering itself.
							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						// Example with A=1, B=2, AB=3, C=4: for AB, 1|2 gives 3, equal to x, so AB
						// is dropped. For C, no other member fits inside 4, so composite is 0 and
						// C is kept.
						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = Int32ToFlags;
				}
				else if (baseType == typeof(byte))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToByte(null);

						if (x == 0)
							continue;

						var compositeXValue = (byte)0;

						foreach (var broken in allValues)
						{
							var y = broken.ToByte(null);

							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = ByteToFlags;
				}
				else if (baseType == typeof(long))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToInt64(null);

						if (x == 0)
							continue;

						var compositeXValue = 0L;

						foreach (var broken in allValues)
						{
							var y = broken.ToInt64(null);

							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = Int64ToFlags;
				}
				else if (baseType == typeof(short))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToInt16(null);

						if (x == 0)
							continue;

						var compositeXValue = (short)0;

						foreach (var broken in allValues)
						{
							var y = broken.ToInt16(null);

							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = Int16ToFlags;
				}
				else if (baseType == typeof(sbyte))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToSByte(null);

						if (x == 0)
							continue;

						var compositeXValue = (sbyte)0;

						foreach (var broken in allValues)
						{
							var y = broken.ToSByte(null);

							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = SByteToFlags;
				}
				else if (baseType == typeof(ushort))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToUInt16(null);

						if (x == 0)
							continue;

						var compositeXValue = (ushort)0;

						foreach (var broken in allValues)
						{
							var y = broken.ToUInt16(null);

							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = UInt16ToFlags;
				}
				else if (baseType == typeof(uint))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToUInt32(null);

						if (x == 0)
							continue;

						var compositeXValue = 0u;

						foreach (var broken in allValues)
						{
							var y = broken.ToUInt32(null);

							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = UInt32ToFlags;
				}
				else if (baseType == typeof(ulong))
				{
					foreach (var plain in allValues)
					{
						var x = plain.ToUInt64(null);

						if (x == 0)
							continue;

						var compositeXValue = 0uL;

						foreach (var broken in allValues)
						{
							var y = broken.ToUInt64(null);

							if (y != 0 && y != x && (x & y) == y)
								compositeXValue |= y;
						}

						if (compositeXValue != x)
							flags.Add(plain);
					}

					_toFlags = UInt64ToFlags;
				}
				else
					throw new NotSupportedException("Not supported enum basetype: " + baseType.Name);

				// Only reached for supported Flags enums, which is why _flags is null in every
				// early-return case.
				_flags = flags.ToArray();
			}

			#region Functions

			/// <summary>
			/// Adds each cached flag whose bits are all set in the value, then appends the original
			/// value if those flags do not account for every bit. Example with flags 1, 2 and 4:
			/// value 11 yields [1, 2] with covered 3, which differs from 11, so the result is [1,
			/// 2, 11]. Value 0 yields an empty array.
			/// </summary>
			private T[] Int32ToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToInt32(null);

				if (value != 0)
				{
					var coveredValue = 0;

					foreach (var plain in _flags)
					{
						var v = plain.ToInt32(null);

						// A flag is included only when all of its bits are present, not when they
						// merely overlap.
						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					// The leftover bits are not isolated; the whole input value is appended as the
					// final element.
					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			/// <summary>
			/// Same steps as Int32ToFlags at byte width; the arithmetic is done in int and the |=
			/// narrows back to byte.
			/// </summary>
			private T[] ByteToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToByte(null);

				if (value != 0)
				{
					var coveredValue = (byte)0;

					foreach (var plain in _flags)
					{
						var v = plain.ToByte(null);

						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			private T[] Int64ToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToInt64(null);

				if (value != 0)
				{
					var coveredValue = 0L;

					foreach (var plain in _flags)
					{
						var v = plain.ToInt64(null);

						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			/// <summary>
			/// Same steps at short width; negative members behave by their two's-complement bit
			/// patterns.
			/// </summary>
			private T[] Int16ToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToInt16(null);

				if (value != 0)
				{
					var coveredValue = (short)0;

					foreach (var plain in _flags)
					{
						var v = plain.ToInt16(null);

						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			private T[] SByteToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToSByte(null);

				if (value != 0)
				{
					var coveredValue = (sbyte)0;

					foreach (var plain in _flags)
					{
						var v = plain.ToSByte(null);

						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			private T[] UInt16ToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToUInt16(null);

				if (value != 0)
				{
					var coveredValue = (ushort)0;

					foreach (var plain in _flags)
					{
						var v = plain.ToUInt16(null);

						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			private T[] UInt32ToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToUInt32(null);

				if (value != 0)
				{
					var coveredValue = 0U;

					foreach (var plain in _flags)
					{
						var v = plain.ToUInt32(null);

						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			/// <summary>
			/// Same steps at 64-bit unsigned width, where no sign is involved.
			/// </summary>
			private T[] UInt64ToFlags(T enumValue)
			{
				var res = new List<T>(_flags.Length);
				var value = enumValue.ToUInt64(null);

				if (value != 0)
				{
					var coveredValue = 0UL;

					foreach (var plain in _flags)
					{
						var v = plain.ToUInt64(null);

						if ((value & v) != v)
							continue;

						res.Add(plain);
						coveredValue |= v;
					}

					if (coveredValue != value)
						res.Add(enumValue);
				}

				return res.ToArray();
			}

			internal T[] ToFlags(T enumValue)
			{
				// Dispatches to whichever delegate the constructor selected, so non-Flags types
				// take the default path without any width check here.
				return _toFlags(enumValue);
			}

			internal T[] GetFlags()
			{
				// Passes the cached array through BaseExtensions.CloneObj rather than returning
				// the field itself.
				return BaseExtensions.CloneObj(_flags);
			}

			#endregion
		}

		#endregion

		/// <summary>
		///   Split enum value into parts, suitable for analysis or display, in form of a flag.
		///   Plain values at start, the uncovered rest at the end.
		/// </summary>
		/// <param name="enumValue">Enum value (flag, only!).</param>
		/// <returns><paramref name="enumValue"/>, split into parts.</returns>
		[PublicAPI]
		[Pure]
		public static T[] ToFlags<T>(this T enumValue) where T: struct, IComparable, IFormattable, IConvertible
		{
			// The first call for a given T triggers the reflection analysis; later calls reuse the
			// stored instance.
			return ClassInfo<T>.Instance.ToFlags(enumValue);
		}

		/// <summary>
		///   Get the array of values for a flag enum.
		/// </summary>
		/// <remarks>See <see cref="ToFlags{T}"/> for comments.</remarks>
		[PublicAPI]
		[Pure]
		public static T[] Flags<T>() where T: struct, IComparable, IFormattable, IConvertible
		{
			// For a T that is not a Flags enum, the cached array handed on is null.
			return ClassInfo<T>.Instance.GetFlags();
		}

		/// <summary>
		///   Determines whether specified type is flag enum.
		/// </summary>
		[PublicAPI]
		[Pure]
		public static bool IsFlagsEnum<T>() where T: struct, IComparable, IFormattable, IConvertible
		{
			// A plain field read; for non-enum T it is false because the constructor returns
			// before setting it.
			return ClassInfo<T>.Instance.IsFlags;
		}
	}
}
