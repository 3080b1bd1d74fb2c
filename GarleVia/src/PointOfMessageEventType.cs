/*
 * Byte-backed event points: ContentGetsStampable is 0, the default, and ContentIsStamped is 1.
 */
namespace GarleVia {
    public enum PointOfMessageEventType : byte {
        ContentGetsStampable = 0,
        ContentIsStamped
    }
}
