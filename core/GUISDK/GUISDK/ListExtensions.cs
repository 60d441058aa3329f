using System.Collections.Generic;

namespace GUISDK
{
    /// <summary>
    /// Neighbours of an item in a list, for moving a selection off an item that is removed.
    /// </summary>
    public static class ListExtensions
    {
        /// <summary>The item after the given one; default when it is the last or not in the list.</summary>
        public static T NextOrDefault<T>(this IList<T> list, T item)
        {
            int index = list.IndexOf(item);
            return index >= 0 && index < list.Count - 1 ? list[index + 1] : default(T);
        }

        /// <summary>The item before the given one; default when it is the first or not in the list.</summary>
        public static T PreviousOrDefault<T>(this IList<T> list, T item)
        {
            int index = list.IndexOf(item);
            return index > 0 ? list[index - 1] : default(T);
        }
    }
}
