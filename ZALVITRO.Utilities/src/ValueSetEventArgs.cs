/*
 * Event arguments carrying one value, which is handed to the base class and exposed through Value.
 */
using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities {
    public class ValueSetEventArgs<T>:ValueEventArgs<T> {
        [PublicAPI]
        public T Value=>base.Value;
        public ValueSetEventArgs(T value):base(value) {
        }

    }
}
