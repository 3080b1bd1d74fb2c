/*
 * Stateless helpers: two null tests and a two-target assignment.
 */
namespace ZALVITRO.Utilities
{
    /// <summary>
    /// Null tests usable as predicates (e.g. Where(ObjectTool.IsNotNull)) and multiple assignment.
    /// </summary>
    public static class ObjectTool
    {
        [PublicAPI, Pure]
        public static bool IsNull<T>([CanBeNull] T value) where T : class
        {
            // With T constrained only to class, == compiles to a reference comparison, so an
            // overloaded equality operator on T is not used.
            return value == null;
        }

        [PublicAPI, Pure]
        public static bool IsNotNull<T>([CanBeNull] T value) where T : class
        {
            return value != null;
        }

        [PublicAPI]
        public static void Set<T1, T2, TValue>(out T1 target1, out T2 target2, TValue value) where TValue : T1, T2
        {
            target1 = value;
            target2 = value;
        }
    }
}
