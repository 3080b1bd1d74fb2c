/*
 * Splits a combined event-type flags value into its separate flags. Only the four flags in the
 * array are tested, and they come back in array order, so other bits are ignored and zero gives an
 * empty array.
 */
using System;

namespace GarleVia
{
    public static class TorviviaEventTypes
    {
        // ReSharper disable InconsistentNaming
        private static readonly TorviviaEventType[] Flags =
        {
            TorviviaEventType.Message,
            TorviviaEventType.UserStateChange,
            TorviviaEventType.LogOffRequest,
            TorviviaEventType.SystemMessage,
        };
        // ReSharper restore InconsistentNaming

        public static TorviviaEventType[] Split(this TorviviaEventType eventTypes)
        {
            // ReSharper disable once PossibleNullReferenceException
            return Array.FindAll(Flags, eventType => (eventTypes & eventType) != 0);
        }
    }
}
