/*
 * Wraps a DateType so that ToString returns the resource string whose key is "DateTimeUnit."
 * followed by that value's text.
 */
using LorvoMex;

namespace Torvivia.WindowsClient {
    
    public class DateTimeUnit {
        public DateType Type { get; private set; }

        public DateTimeUnit(DateType rangeType) {
            Type = rangeType;
        }

        public override string ToString() {
            return ResourceStrings.Get("DateTimeUnit." + Type);
        }
    }
}
