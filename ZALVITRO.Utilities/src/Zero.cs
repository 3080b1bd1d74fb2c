/*
 * Provides the zero of each numeric type in two forms: Zero.Const holds compile-time constants,
 * and the outer class holds static readonly fields left at their default of zero.
 */
using System;
using JetBrains.ReSharper.Annotations;
namespace ZALVITRO.Utilities {
	[PublicAPI]
	public static class Zero{
		[PublicAPI]
		public static class Const {
			/// <summary>
			/// Const members are copied into the caller at compile time and can be used in switch
			/// labels, attribute arguments and default parameter values.
			/// </summary>
			[PublicAPI]
			public const sbyte SByte=default(sbyte);
			[PublicAPI]
			public const byte Byte=default(byte);
			[PublicAPI]
			public const short Short=default(short);
			[PublicAPI]
			public const ushort UShort=default(ushort);
			[PublicAPI]
			public const int Int=default(int);
			[PublicAPI]
			public const uint UInt=default(uint);
			[PublicAPI]
			public const long Long=default(long);
			[PublicAPI]
			public const ulong ULong=default(ulong);
			[PublicAPI]
			public const decimal Decimal=default(decimal);
			[PublicAPI]
			public const float Float=default(float);
			[PublicAPI]
			public const double Double=default(double);
		}

		/// <summary>
		/// These fields are read at run time; they are never assigned, so each keeps the zero value
		/// that every static field starts with.
		/// </summary>
		[PublicAPI]
        public static readonly sbyte SByte;
		[PublicAPI]
        public static readonly byte Byte;
		[PublicAPI]
        public static readonly short Short;
		[PublicAPI]
        public static readonly ushort UShort;
		[PublicAPI]
        public static readonly int Int;
		[PublicAPI]
        public static readonly uint UInt;
		[PublicAPI]
        public static readonly long Long;
		[PublicAPI]
        public static readonly ulong ULong;
		[PublicAPI]
        public static readonly decimal Decimal;
		[PublicAPI]
        public static readonly float Float;
		[PublicAPI]
        public static readonly double Double;

    }
}
