/*
 * Export = 1 is the sole member, so an unset byte value of 0 is unnamed.
 */
namespace GarleVia
{
    public enum ReportType : byte
    {
        Export = 1
    }
}
