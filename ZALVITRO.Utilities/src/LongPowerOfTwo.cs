/*
 * Power-of-two byte counts as long constants from 1024 up to 2^62. Each one equals 1L shifted by
 * the Log2 value of the same name; for example, G1 is 1L << 30 = 1073741824.
 */
namespace ZALVITRO.Utilities {
    public static class LongPowerOfTwo {
        /// <summary>
        /// K1 is 2^10, and each following entry doubles the one before it.
        /// </summary>
        public const long K1=1024;
        public const long K2=2048;
        public const long K4=4096;
		public const long K8=8192;
        public const long K16=16384;
        public const long K32=32768;
        public const long K64=65536;
        public const long K128=131072;
        public const long K256=262144;
        public const long K512=524288;
        public const long M1=1048576;
        public const long M2=2097152;
        public const long M4=4194304;
        public const long M8=8388608;
        public const long M16=16777216;
        public const long M32=33554432;
        public const long M64=67108864;
        public const long M128=134217728;
        public const long M256=268435456;
        public const long M512=536870912;
        /// <summary>
        /// G1 is the last value that fits in an int; converting any later constant to int
        /// overflows.
        /// </summary>
        public const long G1=1073741824; 
        /// <summary>
        /// G2 is 2^31, one more than int.MaxValue (2147483647), so converting it to int needs an
        /// unchecked cast, which gives int.MinValue.
        /// </summary>
        public const long G2=2147483648; 
        public const long G4=4294967296; 
        public const long G8=8589934592; 
        public const long G16=17179869184;
        public const long G32=34359738368;
        public const long G64=68719476736; 
        public const long G128=137438953472; 
        public const long G256=274877906944; 
        public const long G512=549755813888; 
        public const long T1=1099511627776;
        public const long T2=2199023255552; 
        public const long T4=4398046511104;
        public const long T8=8796093022208;
        public const long T16=17592186044416;
        public const long T32=35184372088832; 
        public const long T64=70368744177664;
        public const long T128=140737488355328; 
        public const long T256=281474976710656; 
        public const long T512=562949953421312; 
        public const long P1=1125899906842624;
        public const long P2=2251799813685248; 
        public const long P4=4503599627370496; 
        public const long P8=9007199254740992; 
        public const long P16=18014398509481984;
        public const long P32=36028797018963968; 
        public const long P64=72057594037927936;
        public const long P128=144115188075855872; 
        public const long P256=288230376151711744; 
        public const long P512=576460752303423488; 
        public const long E1=1152921504606846976; 
        public const long E2=2305843009213693952; 
        /// <summary>
        /// E4 is 2^62, the largest entry; the next power, 2^63, is one above long.MaxValue and
        /// cannot be a long constant.
        /// </summary>
        public const long E4=4611686018427387904; 
	}
}
