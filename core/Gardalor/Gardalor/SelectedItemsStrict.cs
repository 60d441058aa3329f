using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor
{
    /// <summary>
    /// A selection that names its items one by one (no "all"): an empty list selects nothing.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SelectedItemsStrict<T>
    {
        private readonly List<T> _items;

        private SelectedItemsStrict(IEnumerable<T> items)
        {
            _items = items.ToList();
        }

        public static SelectedItemsStrict<T> CreateStrictSelective(IEnumerable<T> items)
        {
            return new SelectedItemsStrict<T>(items);
        }

        public IReadOnlyList<T> Items => _items;

        public bool IsSelected(T item)
        {
            return _items.Contains(item);
        }
    }
}
