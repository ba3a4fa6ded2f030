using System;

namespace CloudStorage2
{
	/// <summary>Milliseconds since 1970-01-01 UTC and .NET ticks, one into the other.</summary>
	internal static class DateUtil
	{
		private static readonly long EpochTicks = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

		/// <summary>.NET ticks of a time given in milliseconds since 1970.</summary>
		public static long ToTicks(long milliseconds) { return EpochTicks + milliseconds * TimeSpan.TicksPerMillisecond; }
		public static long TicksFromMilliseconds(long milliseconds) { return ToTicks(milliseconds); }

		/// <summary>Milliseconds since 1970 of a time given in .NET ticks.</summary>
		public static long ToMilliseconds(long ticks) { return (ticks - EpochTicks) / TimeSpan.TicksPerMillisecond; }
	}
}
