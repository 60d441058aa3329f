using System;
using System.Collections;
using System.Collections.Generic;

namespace Gardalor
{
    /// <summary>
    /// Lent buffers handed on together: enumerating gives them, disposing gives every one back.
    /// </summary>
    public class ReferencedEnumerable<T> : IEnumerable<T>, IDisposable where T : IDisposable
    {
        private readonly List<T> _items;

        public ReferencedEnumerable(IEnumerable<T> items)
        {
            _items = new List<T>(items);
        }

        public int Count
        {
            get { return _items.Count; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Dispose()
        {
            foreach (T item in _items)
            {
                item.Dispose();
            }
            _items.Clear();
        }
    }
}
