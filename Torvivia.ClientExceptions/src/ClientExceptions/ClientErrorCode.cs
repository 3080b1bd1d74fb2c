using JetBrains.ReSharper.Annotations;

namespace Torvivia.ClientExceptions
{
    /// <summary>
    /// Error codes a TorviviaClientException can carry in its public ErrorCode field.
    /// </summary>
    public enum ClientErrorCode
    {
        [PublicAPI]
        None = 0,
        ErrorReadingPersonalDesktopSettings,
        ErrorPreparingDesktopFolder
    }
}
