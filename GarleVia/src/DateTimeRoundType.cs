/*
 * Rounding targets in Begin/End pairs, where each End is its Begin plus one, e.g. 21 and 22.
 */
namespace GarleVia {
    public enum DateTimeRoundType : byte {
        None = 0,

        BeginOfDay = 21,
        EndOfDay = 22,

        BeginOfMonth = 29,
        EndOfMonth = 30,

        BeginOfQuarterYear = 33,
        EndOfQuarterYear = 34,

        BeginOfYear = 41,
        EndOfYear = 42
    }
}
