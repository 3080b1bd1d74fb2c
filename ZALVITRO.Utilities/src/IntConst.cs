/*
 * Limits of the integer types expressed as constants of other numeric types, grouped by the type
 * they are stored in: decimal, double, long, int and short. With them, a value already held in
 * that type can be range-checked before narrowing, for example a decimal against IntMin and IntMax
 * before a cast to int. Being const, the values are copied into calling code when it is compiled.
 */
using System;
using JetBrains.Annotations;

namespace ZALVITRO.Utilities
{
  public static class IntConst
  {
    // ReSharper disable InconsistentNaming

    public static class Decimal
    {
      // decimal.GetBits(decimal.MaxValue) == int[]{-1, -1, -1, 0}

      public const decimal ULongMin = ulong.MinValue;
      /// <summary>
      /// Decimal holds every integer of these types exactly, so each bound here equals the exact
      /// integer limit.
      /// </summary>
      public const decimal ULongMax = ulong.MaxValue;

      public const decimal LongMin = long.MinValue;
      public const decimal LongMax = long.MaxValue;

      public const decimal UIntMin = uint.MinValue;
      public const decimal UIntMax = uint.MaxValue;

      public const decimal IntMin = int.MinValue;
      public const decimal IntMax = int.MaxValue;

      public const decimal UShortMin = ushort.MinValue;
      public const decimal UShortMax = ushort.MaxValue;

      public const decimal ShortMin = short.MinValue;
      public const decimal ShortMax = short.MaxValue;

      public const decimal ByteMin = byte.MinValue;
      public const decimal ByteMax = byte.MaxValue;

      public const decimal SByteMin = sbyte.MinValue;
      public const decimal SByteMax = sbyte.MaxValue;
    }

    public static class Double
    {
      /// <summary>
      /// Written as 0, the same value as ulong.MinValue.
      /// </summary>
      public const double ULongMin = 0;
      /// <summary>
      /// Double cannot hold ulong.MaxValue exactly, so this constant is the nearest double, 2^64,
      /// one more than the real limit; LongMax likewise becomes 2^63.
      /// </summary>
      public const double ULongMax = ulong.MaxValue;

      public const double LongMin = long.MinValue;
      public const double LongMax = long.MaxValue;

      public const double UIntMin = uint.MinValue;
      public const double UIntMax = uint.MaxValue;

      public const double IntMin = int.MinValue;
      public const double IntMax = int.MaxValue;

      public const double UShortMin = ushort.MinValue;
      public const double UShortMax = ushort.MaxValue;

      public const double ShortMin = short.MinValue;
      public const double ShortMax = short.MaxValue;

      public const double ByteMin = byte.MinValue;
      public const double ByteMax = byte.MaxValue;

      public const double SByteMin = sbyte.MinValue;
      public const double SByteMax = sbyte.MaxValue;
    }

    public static class Long
    {
      /// <summary>
      /// Zero sits alongside the bounds of the narrower types that fit inside long.
      /// </summary>
      public const long Zero = 0;

      public const long UIntMin = uint.MinValue;
      public const long UIntMax = uint.MaxValue;

      public const long IntMin = int.MinValue;
      public const long IntMax = int.MaxValue;

      public const long UShortMin = ushort.MinValue;
      public const long UShortMax = ushort.MaxValue;

      public const long ShortMin = short.MinValue;
      public const long ShortMax = short.MaxValue;

      public const long ByteMin = byte.MinValue;
      public const long ByteMax = byte.MaxValue;

      public const long SByteMin = sbyte.MinValue;
      public const long SByteMax = sbyte.MaxValue;
    }

    /// <summary>
    /// Only types narrower than int are listed; int's own limits are int.MinValue and int.MaxValue.
    /// </summary>
    public static class Int
    {
      public const int Zero = 0;

      public const int UShortMin = ushort.MinValue;
      public const int UShortMax = ushort.MaxValue;

      public const int ShortMin = short.MinValue;
      public const int ShortMax = short.MaxValue;

      public const int ByteMin = byte.MinValue;
      public const int ByteMax = byte.MaxValue;

      public const int SByteMin = sbyte.MinValue;
      public const int SByteMax = sbyte.MaxValue;
    }

    /// <summary>
    /// Covers just byte and sbyte, the types narrower than short.
    /// </summary>
    public static class Short
    {
      public const short Zero = 0;

      public const short ByteMin = byte.MinValue;
      public const short ByteMax = byte.MaxValue;

      public const short SByteMin = sbyte.MinValue;
      public const short SByteMax = sbyte.MaxValue;
    }

    // ReSharper restore InconsistentNaming
  }
}
