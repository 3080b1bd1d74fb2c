/*
 * Formats a past timestamp as a short relative phrase such as "a few seconds ago", "N minutes
 * ago", "today at" or "yesterday at", or as weekday and time. Future dates and dates older than
 * six days get the plain date-time pattern.
 */
using System;
using LorvoMex;
using JetBrains.ReSharper.Annotations;


namespace Torvivia.WindowsClient
{
	public static class DateTimeExt
	{
		[LocalizationRequired]
		public static string ToStringEx(this DateTime date)
		{
			var now = DateTime.Now;

			// Future dates, or dates more than six calendar days before today, use the general
			// short date-time pattern "g".
			if (now < date || date.Date < now.Date.AddDays(-6))
				return date.ToString("g");

			var ticks = now.Ticks - date.Ticks;
			// short time
			if (ticks < TimeSpan.TicksPerSecond * 60)
				return ResourceStrings.Get("Time.FewSecondsAgo");
			
			// Five seconds are added before the remaining checks, so an elapsed 1 min 56 s becomes
			// 2 min 1 s and skips "one minute ago"; minute counts below round up within five
			// seconds of the next minute.
			ticks += TimeSpan.TicksPerSecond * 5;
			if (ticks < TimeSpan.TicksPerSecond * 120)
				return ResourceStrings.Get("Time.OneMinuteAgo");

			if (ticks < TimeSpan.TicksPerSecond * 60 * 13)
			{
				var nums = new [] {
					ResourceStrings.Get("Time.Two"),
					ResourceStrings.Get("Time.Three"),
					ResourceStrings.Get("Time.Four"),
					ResourceStrings.Get("Time.Five"),
					ResourceStrings.Get("Time.Six"),
					ResourceStrings.Get("Time.Seven"),
					ResourceStrings.Get("Time.Eight"),
					ResourceStrings.Get("Time.Nine"),
					ResourceStrings.Get("Time.Ten"),
					ResourceStrings.Get("Time.Eleven"),
					ResourceStrings.Get("Time.Twelve"),
				};
				// Ticks are between 120 s and 780 s here, so whole minutes are 2..12 and index
				// 0..10. Example: 5 min 57 s plus 5 s is 362 s, 362/60 = 6, and nums[4] is
				// Time.Six.
				return string.Format(ResourceStrings.Get("Time.2-12MinutesAgo"), nums[ticks / (TimeSpan.TicksPerSecond * 60) - 2]);
			}

			if (ticks < TimeSpan.TicksPerSecond * 60 * 60)
				return string.Format(ResourceStrings.Get("Time.13+MinutesAgo"), ticks / (TimeSpan.TicksPerSecond * 60));

			// Past the hour mark, the same calendar day shows only the time of day.
			if (date.Date == now.Date)
				return string.Format(ResourceStrings.Get("Time.TodayAt"), date.ToShortTimeString());

			if (date.Date == now.Date.AddDays(-1))
				return string.Format(ResourceStrings.Get("Time.YesterdayAt"), date.ToShortTimeString());

			// Dates two to six days back show the abbreviated weekday name and the short time.
			return date.ToString("ddd") + ' ' + date.ToShortTimeString();
		}
	}
}
