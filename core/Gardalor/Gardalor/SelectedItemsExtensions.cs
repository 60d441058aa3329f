using System.Collections.Generic;

namespace Gardalor
{
    public static class SelectedItemsExtensions
    {
        /// <summary>
        /// A selection of exactly these items.
        /// </summary>
        public static SelectedItemsStrict<T> ToSelectedItemsStrict<T>(this IEnumerable<T> items)
        {
            return SelectedItemsStrict<T>.CreateStrictSelective(items);
        }
    }
}
