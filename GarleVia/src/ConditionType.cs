/*
 * Condition kinds stored as a short and grouped in numeric bands: 64 for string tests, 128 for
 * date tests, 256 for selections, 320 for stamps and 384 for long numbers.
 */
namespace GarleVia
{
    public enum ConditionType : short
    {
        /// <summary>
        /// Starting at -1 makes ConditionGroup 0, the default value, and AlwaysTrueCondition 1.
        /// </summary>
        AlwaysFalseCondition = -1,
        ConditionGroup,
        AlwaysTrueCondition,

        TypeCondition = 2,
        FieldExistsCondition,
        FieldNotExistsCondition,

        ContainsAllStringsCondition = 64,
        ContainsAllStringsNearbyCondition,
        ContainsAnyStringCondition,
        FieldStartsWithAnyStringCondition,
        RegexCondition,
        StringEqualsCondition,

        GtoeDateTimeCondition = 128,
        LtoeDateTimeCondition,
        FixedRangeDateTimeCondition,
        /// <summary>
        /// The jump to 144 makes PastDateTimeCondition 145.
        /// </summary>
        FutureDateTimeCondition = 128 + 16,
        PastDateTimeCondition,

        SelectionContainsAllIdsCondition = 256,
        SelectionContainsAnyIdCondition,
        SelectionEqualsCondition,

        ContentIsStampedCondition = 256 + 64,
        ContentIsNotStampedCondition,

        ComparingLongCondition = 256 + 128,
        FixedRangeLongCondition
    }
}
