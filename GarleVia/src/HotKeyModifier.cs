/*
 * Flag values where each combined member is the sum of its parts, e.g. AltShift = 1 + 4 = 5.
 */
using System;

namespace GarleVia {
    [Flags]
    public enum HotKeyModifier {
        Alt = 1,
        Control = 2,
        AltControl = 3,
        Shift = 4,
        AltShift = 5,
        ControlShift = 6,
        AltControlShift = 7
    }
}
