/*
 * Base-2 exponents for power-of-two sizes, named by a count and a unit prefix, where each prefix
 * step is a factor of 1024. For example, K4 is 12 because 4 × 1024 = 4096 = 2^12. Shifting 1L left
 * by one of these values gives the LongPowerOfTwo constant of the same name, such as 1L << M1 =
 * 1048576.
 */
namespace ZALVITRO.Utilities {
	/// <summary>
	/// Используйте эти значения если не хотите вычислять Log2 вручную. Размер может быть либо 8, 16, 32 либо 64 байта. 64 бита— это сегодняшние границы.
	/// </summary>
	public static class Log2 {
		public const int _1=0;
		public const int _2=1;
		public const int _4=2;
		public const int _8=3;
		public const int _16=4;
		public const int _32=5;
		public const int _64=6;
		public const int _128=7;
		public const int _256=8;
		public const int _512=9;

		public const int K1=10;
		public const int K2=11;
		public const int K4=12;
		public const int K8=13;
		public const int K16=14;
		public const int K32=15;
		public const int K64=16;
		public const int K128=17;
		public const int K256=18;
		public const int K512=19;

		public const int M1=20;
		public const int M2=21;
		public const int M4=22;
		public const int M8=23;
		public const int M16=24;
		public const int M32=25;
		public const int M64=26;
		public const int M128=27;
		public const int M256=28;
		public const int M512=29;

		public const int G1=30;
		public const int G2=31;
		/// <summary>
		/// From G4 (32) on, shift a long, not an int: C# uses only the low five bits of an int
		/// shift count, so 1 &lt;&lt; 32 yields 1.
		/// </summary>
		public const int G4=32;
		public const int G8=33;
		public const int G16=34;
		public const int G32=35;
		public const int G64=36;
		public const int G128=37;
		public const int G256=38;
		public const int G512=39;

		public const int T1=40;
		public const int T2=41;
		public const int T4=42;
		public const int T8=43;
		public const int T16=44;
		public const int T32=45;
		public const int T64=46;
		public const int T128=47;
		public const int T256=48;
		public const int T512=49;

		public const int P1=50;
		public const int P2=51;
		public const int P4=52;
		public const int P8=53;
		public const int P16=54;
		public const int P32=55;
		public const int P64=56;
		public const int P128=57;
		public const int P256=58;
		public const int P512=59;

		public const int E1=60;
		public const int E2=61;
		public const int E4=62;
		/// <summary>
		/// 63 is the largest count a long shift honours; 1L &lt;&lt; 63 sets the sign bit and gives
		/// long.MinValue.
		/// </summary>
		public const int E8=63;
	}
}
