using JetBrains.ReSharper.Annotations;

namespace ZALVITRO.Utilities
{
    /// <summary>
    /// Represents numeric value Validity
    /// </summary>
    public enum NumericValueValidity
    {
        /// <summary>
        /// Value is greater or equal minimum value and less or equal maximum value and greater or equal 0
        /// </summary>
        Valid,
        /// <summary>
        /// Value is less then 0 or less then minimum value or greater then maximum value
        /// </summary>
        Invalid,
        /// <summary>
        /// Value is less then minimum value
        /// </summary>
        ToLow,
        /// <summary>
        /// Value is greater then maximum value
        /// </summary>
        ToHigh,
    }
}
