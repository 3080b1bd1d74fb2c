using System;
using System.Collections.Generic;

namespace ZALVITRO.Utilities
{
    public static class CollectionTool
    {
        /// <summary>
        /// Removes from list the items that other holds too; with fromBoth they leave other as well,
        /// so that list and other together keep the items found in only one of them.
        /// </summary>
        [PublicAPI]
        public static void RemoveIntersection<T>([NotNull] List<T> list, [NotNull] List<T> other, [NotNull] Func<T, T, bool> equals, bool fromBoth)
        {
            for (var i = list.Count - 1; i >= 0; i--)
            {
                var item = list[i];
                var index = other.FindIndex(o => equals(item, o));
                if (index < 0)
                    continue;
                list.RemoveAt(i);
                if (fromBoth)
                    other.RemoveAt(index);
            }
        }
    }
}
