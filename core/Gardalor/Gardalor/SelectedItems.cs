using System;
using System.Collections.Generic;
using System.Linq;

namespace Gardalor
{
    /// <summary>
    /// A selection out of a set: all of it, none of it or the items listed.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class SelectedItems<T>
    {
        private readonly bool _isAll;
        private readonly List<T> _items;

        private SelectedItems(bool isAll, IEnumerable<T> items)
        {
            _isAll = isAll;
            _items = items.ToList();
        }

        public static SelectedItems<T> CreateAll()
        {
            return new SelectedItems<T>(true, Enumerable.Empty<T>());
        }

        public static SelectedItems<T> CreateNothing()
        {
            return new SelectedItems<T>(false, Enumerable.Empty<T>());
        }

        public static SelectedItems<T> CreateSelective(params T[] items)
        {
            return new SelectedItems<T>(false, items);
        }

        public bool IsAll
        {
            get { return _isAll; }
        }

        public IReadOnlyList<T> Items
        {
            get { return _items; }
        }

        public bool IsSelected(T item)
        {
            return _isAll || _items.Contains(item);
        }
    }
}
