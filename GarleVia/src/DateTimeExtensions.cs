/*
 * Rounds a date to the first or last tick of its day, month, quarter or year, and adds a span
 * counted in ticks or in months. Both methods choose their case from an enum value and throw for
 * any value they don't handle.
 */
using System;
using ZALVITRO.Utilities;

namespace GarleVia
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// Moves the date to the first or the last tick of its day, month, quarter or year.
        /// </summary>
        public static DateTime Round(this DateTime date, DateTimeRoundType roundType)
        {
            switch (roundType)
            {
                case DateTimeRoundType.None:
                    return date;
                case DateTimeRoundType.BeginOfDay:
                    return date.Date;
                case DateTimeRoundType.EndOfDay:
                    return date.EndOfDay();
                case DateTimeRoundType.BeginOfMonth:
                    return date.StartOfMonth();
                case DateTimeRoundType.EndOfMonth:
                    return date.EndOfMonth();
                case DateTimeRoundType.BeginOfQuarterYear:
                    // Subtracts how far the month lies into its quarter. For example, 15 May gives
                    // (5 - 1) % 3 = 1, so the start of May moves back one month to 1 April.
                    return date.StartOfMonth().AddMonths(-((date.Month - 1) % 3));
                case DateTimeRoundType.EndOfQuarterYear:
                    // Adds three months to the quarter's start and steps back one tick. For
                    // example, 15 May becomes 1 April, then 1 July, then the last tick of 30 June.
                    return date.Round(DateTimeRoundType.BeginOfQuarterYear).AddMonths(3).AddTicks(-1);
                case DateTimeRoundType.BeginOfYear:
                    return date.StartOfYear();
                case DateTimeRoundType.EndOfYear:
                    return date.EndOfYear();
                default:
                    // Any enum value without a case ends up here, so a new round type needs its
                    // own case.
                    throw new NotSupportedValueException<DateTimeRoundType>(roundType);
            }
        }

        /// <summary>
        /// Adds span ticks or span months (negative spans go back).
        /// </summary>
        public static DateTime Add(this DateTime date, DateUnit unit, long span)
        {
            switch (unit)
            {
                case DateUnit.Ticks:
                    return date.AddTicks(span);
                case DateUnit.Month:
                    // The checked cast throws OverflowException when span is outside the int
                    // range, instead of silently wrapping to a different month count.
                    return date.AddMonths(checked((int)span));
                default:
                    throw new NotSupportedValueException<DateUnit>(unit);
            }
        }
    }
}
