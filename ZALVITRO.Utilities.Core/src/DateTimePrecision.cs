/*
 * Lists date-time precision levels from ticks up to whole days, each marked as public API.
 */
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
	public enum DateTimePrecision
	{
		[PublicAPI]
		Ticks,
		
		[PublicAPI]
		MilliSeconds,
		
		[PublicAPI]
		Seconds,
		
		[PublicAPI]
		Minutes,
		
		[PublicAPI]
		Hours,
		
		[PublicAPI]
		Days,
	}
}
