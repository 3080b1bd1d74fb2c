/*
 * Gives every type small extension helpers that spare callers null and range checks: wrapping a
 * value, cloning, hashing and disposing with null handled, testing collections for content,
 * invoking delegates only when set, clamping numbers, comparing floating values with a relative
 * tolerance and moving dates to the start or end of a day, month or year. The methods keep no
 * state, and the byte, ushort, int and Size clamps build on the int and long LimitTo, the month
 * and year ends on the starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace ZALVITRO.Utilities
{
    /// <summary>
    /// Small null-safe helpers for any value, delegate or event.
    /// </summary>
    public static class BaseExtensions
    {
        [NotNull, PublicAPI, Pure]
        public static T[] WrapInArray<T>(this T value)
        {
            return new[] { value };
        }

        [NotNull, PublicAPI, Pure]
        public static List<T> WrapInList<T>(this T value)
        {
            return new List<T> { value };
        }

        [PublicAPI, Pure, ContractAnnotation("null=>null; notnull=>notnull")]
        public static T CloneObj<T>([CanBeNull] this T value) where T : class, ICloneable
        {
            // A Clone that returns another type makes the cast throw InvalidCastException.
            return value == null ? null : (T)value.Clone();
        }

        [PublicAPI, Pure]
        public static int HashCode<T>([CanBeNull] this T value)
        {
            // Null hashes to 0, so the result can be mixed into combined hash codes without a
            // check.
            return value == null ? 0 : value.GetHashCode();
        }

        /// <summary>
        /// Disposes a non-null value and swallows what Dispose throws, so it may be called from a
        /// catch block.
        /// </summary>
        [PublicAPI]
        public static void TryDispose([CanBeNull] this IDisposable disposable)
        {
            if (disposable == null)
                return;

            try
            {
                disposable.Dispose();
            }
            catch (Exception ex)
            {
                // Every other exception is swallowed; a thread abort is passed on so it is not
                // lost.
                if (ex is System.Threading.ThreadAbortException)
                    throw;
            }
        }

        [PublicAPI]
        public static bool HasValues<TCollection>([CanBeNull] this TCollection collection) where TCollection : ICollection
        {
            // For a struct collection type the null test always passes and only Count decides.
            return collection != null && collection.Count > 0;
        }

        [PublicAPI]
        public static bool HasValues<T>([CanBeNull] this ICollection<T> collection)
        {
            return collection != null && collection.Count > 0;
        }

        [PublicAPI]
        public static bool HasValues<TCollection>([CanBeNull] this TCollection collection, out int count) where TCollection : ICollection
        {
            // The count comes out even for null, as 0, so a caller needs no second call to Count.
            count = collection == null ? 0 : collection.Count;
            return count > 0;
        }

        /// <summary>
        /// With nullItemsCount false, a collection of nothing but null items has no values.
        /// </summary>
        [PublicAPI]
        public static bool HasValues<T>([CanBeNull] this ICollection<T> collection, bool nullItemsCount)
        {
            // Any stops at the first non-null item, so the collection is read only as far as that
            // item.
            return collection != null && (nullItemsCount ? collection.Count > 0 : collection.Any(item => item != null));
        }

        [PublicAPI]
        public static bool IsNullOrEmpty<TCollection>([CanBeNull] this TCollection collection) where TCollection : ICollection
        {
            return !collection.HasValues();
        }

        [PublicAPI]
        public static bool IsNullOrEmpty<T>([CanBeNull] this ICollection<T> collection)
        {
            return !collection.HasValues();
        }

        /// <summary>
        /// The count of the collection, 0 for null.
        /// </summary>
        [PublicAPI]
        public static int GetLength<TCollection>([CanBeNull] this TCollection collection) where TCollection : ICollection
        {
            return collection == null ? 0 : collection.Count;
        }

        [PublicAPI, Pure]
        public static bool IsNotDefault<T>(this T value) where T : struct
        {
            // Uses the type's default equality comparer, which calls IEquatable<T> when the struct
            // implements it.
            return !EqualityComparer<T>.Default.Equals(value, default(T));
        }

        [PublicAPI]
        public static void InvokeAction([CanBeNull] this Action action)
        {
            if (action != null)
                action();
        }

        [PublicAPI]
        public static void InvokeAction<T>([CanBeNull] this Action<T> action, T arg)
        {
            if (action != null)
                action(arg);
        }

        [PublicAPI]
        public static void InvokeAction<T1, T2>([CanBeNull] this Action<T1, T2> action, T1 arg1, T2 arg2)
        {
            if (action != null)
                action(arg1, arg2);
        }

        [PublicAPI]
        public static void InvokeEvent([CanBeNull] this EventHandler handler, object sender, EventArgs e = null)
        {
            // handler is a copy of the delegate reference, so an unsubscribe between the check and
            // the call cannot make it null here; a null e becomes EventArgs.Empty for the
            // handlers.
            if (handler != null)
                handler(sender, e ?? EventArgs.Empty);
        }

        [PublicAPI]
        public static void InvokeEvent<T>([CanBeNull] this EventHandler<T> handler, object sender, T e) where T : EventArgs
        {
            if (handler != null)
                handler(sender, e);
        }

        /// <summary>
        /// The arguments are only made when someone listens.
        /// </summary>
        [PublicAPI]
        public static void InvokeEvent<T>([CanBeNull] this EventHandler<T> handler, object sender, [NotNull] Func<T> createEventArgs) where T : EventArgs
        {
            if (handler != null)
                handler(sender, createEventArgs());
        }

        [PublicAPI, Pure]
        public static int LimitTo(this int value, int maximum = int.MaxValue, int minimum = int.MinValue)
        {
            // Maximum is tested first, so with a minimum above the maximum a large value gets the
            // maximum: LimitTo(5, 3, 4) gives 3 and LimitTo(1, 3, 4) gives 4.
            return value > maximum ? maximum : value < minimum ? minimum : value;
        }

        [PublicAPI, Pure]
        public static long LimitTo(this long value, long maximum = long.MaxValue, long minimum = long.MinValue)
        {
            return value > maximum ? maximum : value < minimum ? minimum : value;
        }

        [PublicAPI, Pure]
        public static float LimitTo(this float value, float maximum = float.MaxValue, float minimum = float.MinValue)
        {
            return value > maximum ? maximum : value < minimum ? minimum : value;
        }

        [PublicAPI, Pure]
        public static Size LimitTo(this Size size, Size maximum, Size minimum)
        {
            return new Size(size.Width.LimitTo(maximum.Width, minimum.Width), size.Height.LimitTo(maximum.Height, minimum.Height));
        }

        [PublicAPI, Pure]
        public static byte LimitToByte(this int value)
        {
            // The int clamp keeps the cast from wrapping: 300 gives 255 and -5 gives 0.
            return (byte)value.LimitTo(byte.MaxValue, byte.MinValue);
        }

        [PublicAPI, Pure]
        public static ushort LimitToUShort(this int value)
        {
            return (ushort)value.LimitTo(ushort.MaxValue, ushort.MinValue);
        }

        [PublicAPI, Pure]
        public static int LimitToInt(this long value)
        {
            return (int)value.LimitTo(int.MaxValue, int.MinValue);
        }

        /// <summary>
        /// Equal within a relative tolerance; NaN and infinities follow MathTool.DoubleEquals.
        /// </summary>
        [PublicAPI, Pure]
        public static bool ApproximatelyEquals(this double value, double other, double relativeTolerance = 1e-9)
        {
            // When MathTool leaves the case open, the tolerance scales with the larger magnitude:
            // 1000 and 1000.0000005 differ by 5e-7, within 1e-9 x 1000 = 1e-6, so they count as
            // equal. Against zero this test passes only when the other value is zero too.
            return MathTool.DoubleEquals(value, other) ?? Math.Abs(value - other) <= relativeTolerance * Math.Max(Math.Abs(value), Math.Abs(other));
        }

        [PublicAPI, Pure]
        public static bool ApproximatelyEquals(this float value, float other, float relativeTolerance = 1e-6f)
        {
            return MathTool.FloatEquals(value, other) ?? Math.Abs(value - other) <= relativeTolerance * Math.Max(Math.Abs(value), Math.Abs(other));
        }

        [PublicAPI, Pure]
        public static T? ToNullable<T>(this T value) where T : struct
        {
            return value;
        }

        /// <summary>
        /// The default value (e.g. Guid.Empty) becomes null.
        /// </summary>
        [PublicAPI, Pure]
        public static T? DefaultToNull<T>(this T value) where T : struct, IEquatable<T>
        {
            // default(T?) is the null nullable, not a default T wrapped in one.
            return value.Equals(default(T)) ? default(T?) : value;
        }

        /// <summary>
        /// The same point in time (same ticks, whatever the Kind), as DateTime.GetHashCode sees it.
        /// </summary>
        [PublicAPI, Pure]
        public static bool IsEqual(this DateTime date, DateTime other)
        {
            return date.Ticks == other.Ticks;
        }

        [PublicAPI, Pure]
        public static DateTime StartOfMonth(this DateTime date)
        {
            // Keeps the Kind and drops the time of day, so the result is midnight on the first.
            return new DateTime(date.Year, date.Month, 1, 0, 0, 0, date.Kind);
        }

        [PublicAPI, Pure]
        public static DateTime StartOfYear(this DateTime date)
        {
            return new DateTime(date.Year, 1, 1, 0, 0, 0, date.Kind);
        }

        /// <summary>
        /// The last tick of the day, month or year of the date.
        /// </summary>
        [PublicAPI, Pure]
        public static DateTime EndOfDay(this DateTime date)
        {
            // Midnight of the next day less one tick gives 23:59:59.9999999; on the last day
            // DateTime can hold, AddDays throws ArgumentOutOfRangeException.
            return date.Date.AddDays(1).AddTicks(-1);
        }

        [PublicAPI, Pure]
        public static DateTime EndOfMonth(this DateTime date)
        {
            // Month lengths come from AddMonths: a date in February of a leap year gives the 29th
            // at its last tick.
            return date.StartOfMonth().AddMonths(1).AddTicks(-1);
        }

        [PublicAPI, Pure]
        public static DateTime EndOfYear(this DateTime date)
        {
            return date.StartOfYear().AddYears(1).AddTicks(-1);
        }
    }
}
