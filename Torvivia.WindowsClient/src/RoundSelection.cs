/*
 * Holds a DateTimeRoundType, fixed by the constructor, and ToString looks up its display text
 * under the key "DateTimeRoundType." plus that value.
 */
using LorvoMex;
using GarleVia;

namespace Torvivia.WindowsClient {
    public sealed class RoundSelection {
        public DateTimeRoundType Type { get; private set; }

        public RoundSelection(DateTimeRoundType roundType) {
            Type = roundType;
        }

        public override string ToString() {
            return ResourceStrings.Get("DateTimeRoundType." + Type);
        }
    }
}
