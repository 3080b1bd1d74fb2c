using System;

namespace GarleVia
{
    /// <summary>
    /// Inherited is 0, so no bits set means the parent setting applies rather than nothing.
    /// </summary>
    [Flags]
    public enum MessageFilter : byte
    {
        Inherited = 0,

        None = 1 << 0,

        ListMessage = 1 << 1,

        ReservedForDataContractSerializer = 1 << 2,

        /// <summary>
        /// Includes ListMessage, so blinking always implies a list message; value 6.
        /// </summary>
        NotifyIconBlink = ListMessage | ReservedForDataContractSerializer,

        NotifyIconPopup = 1 << 3,

        EMail = 1 << 4,

        /// <summary>
        /// The presets' names (MessageFilters): Notification only counts the message, as None;
        /// All shows it everywhere; Highlight lies outside All and marks it.
        /// </summary>
        Notification = None,

        All = ListMessage | NotifyIconBlink | NotifyIconPopup | EMail,

        Highlight = 1 << 5
    }
}
