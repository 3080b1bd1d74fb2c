using System;

namespace ZALVITRO.Utilities
{
    public static class LambdaTools
    {
        /// <summary>
        /// Makes a lambda that can call itself: createAction gets the finished action to recurse with.
        /// </summary>
        [NotNull, PublicAPI]
        public static Action<T1, T2, T3> CreateRecursiveAction<T1, T2, T3>([NotNull] Func<Action<T1, T2, T3>, Action<T1, T2, T3>> createAction)
        {
            Action<T1, T2, T3> action = null;
            action = createAction((arg1, arg2, arg3) => action(arg1, arg2, arg3));
            return action;
        }

        /// <summary>
        /// The identity, e.g. for SelectMany over a sequence of sequences.
        /// </summary>
        [PublicAPI, Pure]
        public static T GetSelf<T>(T value)
        {
            return value;
        }
    }
}
