/*
 * ExportFinished = 1 is the only member, so a default 0 matches no name.
 */
namespace GarleVia {
    public enum ReportActionType {
        ExportFinished = 1
    }
}
