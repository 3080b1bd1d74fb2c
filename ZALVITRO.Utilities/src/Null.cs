/*
 * Typed null constants. Each field holds its type's default, which for string and each Nullable<T>
 * here is null. That gives a null with a static type, e.g. Null.Int wherever an int? expression is
 * needed. They are readonly fields, not constants, so they cannot be used where a compile-time
 * constant is required.
 */
using System;
using JetBrains.ReSharper.Annotations;
using System.Drawing;

namespace ZALVITRO.Utilities
{
	public static class Null
	{
		#region Reference types
		[PublicAPI]
		public static readonly string String = default(string);
		#endregion

		#region Value types
		/// <summary>
		/// For these Nullable&lt;T&gt; fields HasValue is false: reading Value throws
		/// InvalidOperationException, while GetValueOrDefault() returns the underlying type's
		/// default.
		/// </summary>
		[PublicAPI]
		public static readonly bool? Bool = default(bool?);
		[PublicAPI]
		public static readonly char? Char = default(char?);
		[PublicAPI]
		public static readonly sbyte? SByte = default(sbyte?);
		[PublicAPI]
		public static readonly byte? Byte = default(byte?);
		[PublicAPI]
		public static readonly short? Short = default(short?);
		[PublicAPI]
		public static readonly ushort? UShort = default(ushort?);
		[PublicAPI]
		public static readonly int? Int = default(int?);
		[PublicAPI]
		public static readonly uint? UInt = default(uint?);
		[PublicAPI]
		public static readonly long? Long = default(long?);
		[PublicAPI]
		public static readonly ulong? ULong = default(ulong?);
		[PublicAPI]
		public static readonly decimal? Decimal = default(decimal?);
		[PublicAPI]
		public static readonly float? Float = default(float?);
		[PublicAPI]
		public static readonly double? Double = default(double?);
		/// <summary>
		/// A null IntPtr? differs from IntPtr.Zero, which is a non-null value.
		/// </summary>
		[PublicAPI]
		public static readonly IntPtr? IntPtr = default(IntPtr?);
		[PublicAPI]
		public static readonly UIntPtr? UIntPtr = default(UIntPtr?);
		[PublicAPI]
		public static readonly Guid? Guid = default(Guid?);
		[PublicAPI]
		public static readonly DateTime? DateTime = default(DateTime?);
		[PublicAPI]
		public static readonly DateTimeOffset? DateTimeOffset = default(DateTimeOffset?);
		[PublicAPI]
		public static readonly TimeSpan? TimeSpan = default(TimeSpan?);

		#region System.Drawing (Image)
		/// <summary>
		/// System.Drawing structs wrapped in Nullable. A null Color? differs from Color.Empty,
		/// which is a real value.
		/// </summary>
		[PublicAPI]
		public static readonly Color? Color = default(Color?);
		[PublicAPI]
		public static readonly Point? Point = default(Point?);
		[PublicAPI]
		public static readonly PointF? PointF = default(PointF?);
		[PublicAPI]
		public static readonly Size? Size = default(Size?);
		[PublicAPI]
		public static readonly SizeF? SizeF = default(SizeF?);
		[PublicAPI]
		public static readonly Rectangle? Rectangle = default(Rectangle?);
		[PublicAPI]
		public static readonly RectangleF? RectangleF = default(RectangleF?);
		#endregion
		#endregion
	}
}
