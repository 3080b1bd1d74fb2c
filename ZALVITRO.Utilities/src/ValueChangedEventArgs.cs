using System;
namespace ZALVITRO.Utilities {
    /// <summary>
    /// Event arguments that have OldValue and NewValue fields (read-only). Used to specify that value has changed or is about to change.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class ValueChangedEventArgs<T>:EventArgs {
        /// <summary>
        /// Both values are fixed at construction, so a handler cannot change what other handlers
        /// see.
        /// </summary>
        public readonly T OldValue;
        public readonly T NewValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValueChangedEventArgs{T}"/> class.
        /// </summary>
        public ValueChangedEventArgs(T oldValue,T newValue) {
            // The values are stored as given. No check is made that they differ.
            OldValue=oldValue;
            NewValue=newValue;
        }
    }
}
