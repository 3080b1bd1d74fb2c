/*
 * Priorities are spaced 32 apart, so None < Normal < High compares by value.
 */
namespace GarleVia {
    public enum TaskPriority : byte {
        None = 0,
        Normal = 32,
        High = 64
    }
}
