using System;

namespace GarleVia {
    public static class HotKeyTool {
        /// <summary>
        /// AltGr is Control+Alt: on a German keyboard it types @ € µ ² ³ { [ ] } with these keys.
        /// </summary>
        private static readonly HotKey[] AltGrKeys = { HotKey.Q, HotKey.E, HotKey.M, HotKey.D2, HotKey.D3, HotKey.D7, HotKey.D8, HotKey.D9, HotKey.D0 };

        /// <summary>
        /// A system-wide hot key takes its keys from every program: without Alt or Control only a
        /// function key may be used, and Alt+F4 never. Only Alt and Control together (but not as
        /// AltGr) keep clear of the programs' own shortcuts and menu keys.
        /// </summary>
        public static Suitability GetSuitability(HotKey hotKey, HotKeyModifier modifier) {
            var isFunctionKey = hotKey >= HotKey.F1 && hotKey <= HotKey.F12;
            var altControl = modifier & HotKeyModifier.AltControl;
            if (hotKey == HotKey.Empty || altControl == 0 && !isFunctionKey || hotKey == HotKey.F4 && (modifier & HotKeyModifier.Alt) != 0)
                return Suitability.NotSuitable;
            if (altControl != HotKeyModifier.AltControl || modifier == HotKeyModifier.AltControl && Array.IndexOf(AltGrKeys, hotKey) >= 0)
                return Suitability.Unrecommended;
            return Suitability.Suitable;
        }
    }
}
