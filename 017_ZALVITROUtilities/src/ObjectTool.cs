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
            return value == null;
        }

        [PublicAPI, Pure]
        public static bool IsNotNull<T>([CanBeNull] T value) where T : class
        {
            return value != null;
        }

        [PublicAPI]
        public static void Set<T>(out T target1, out T target2, T value)
        {
            target1 = target2 = value;
        }
    }
}
