/*
 * Decides whether a condition type counts as a click-finder condition: string equality, fixed
 * date-time range, selection-contains-any-id and fixed long range return true, and every other
 * value returns false.
 */
namespace GarleVia
{
    public static class ConditionTypes
    {
        public static bool IsClickFinderConditionType(this ConditionType conditionType)
        {
            switch (conditionType)
            {
                case ConditionType.StringEqualsCondition:
                case ConditionType.FixedRangeDateTimeCondition:
                case ConditionType.SelectionContainsAnyIdCondition:
                case ConditionType.FixedRangeLongCondition:
                  return true;
                default:
                  return false;
            }
        }
    }
}
