/*
 * Durations in milliseconds as int constants for timeouts and delays; the larger ones are products
 * of smaller units, e.g. HalfHour = 30 × 60 × 1000 = 1800000.
 */
namespace ZALVITRO.Utilities {
	public static class MilliSeconds {
		public const int One=1;
		public const int Five=5;
		public const int Ten=10;
		public const int Fifty=50;
		public const int TenthSecond=100;
		public const int FifthSecond=200;
		public const int HalfSecond=500;
		public const int OneSecond=1000;
		public const int TwoSeconds=2000;
		public const int FiveSeconds=5000;
		public const int TenSeconds=10000;
		public const int HalfMinute=30000;
		public const int OneMinute=60000;
		public const int FiveMinutes=300000;
		public const int TenMinutes=600000;
		public const int HalfHour=1800000;

	}
}
