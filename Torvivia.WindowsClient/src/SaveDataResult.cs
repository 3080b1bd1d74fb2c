/*
 * Save outcomes: no changes, success, error, or read-only user document count exceeded.
 */
namespace Torvivia.WindowsClient
{
    public enum SaveDataResult
    {
        NoChangesPerformed,
        Successfully,
        ErrorSavingChanges,
        ReadonlyUserDocCountExceeded
    }
}
