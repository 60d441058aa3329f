using System;
using System.Runtime.CompilerServices;

namespace Recar2.Algorithms
{
    /// <summary>
    ///     Represents a structure similar to List{T} but not requiring memory reallocation on each extension.
    /// </summary>
    /// <typeparam name="T">
    ///     The type of elements in the list.
    /// </typeparam>
    public sealed class EffectiveList<T>
    {
        #region Fields

		/// <summary>
		/// Length is the capacity. Only the first Count entries are valid.
		/// </summary>
		private T[] _data;

		#endregion

		#region Constructors

		/// <summary>
		///     Initializes a new instance of the <see cref="EffectiveList{T}"/> class.
		/// </summary>
		/// <param name="capacity">
		///     Initial capacity. 
		/// </param>
		public EffectiveList(int capacity = 0)
        {
            // The list starts empty whatever the capacity. Capacity 0 allocates an empty array,
            // and the first Add grows it.
            Count = 0;
            _data = new T[capacity];
        }
		#endregion

		#region Properties

		/// <summary>
		///     Current number of items in the list.
		/// </summary>
		public int Count
        {
            get;
            private set;
        }
		#endregion

		#region Methods

		/// <summary>
		///     Clears the list and ensures the storage has at least the required capacity.
		/// </summary>
		/// <param name="capacity">
		///     Capacity required.
		/// </param>
		public void Clear(int capacity)
		{
			// Storage is replaced only when too small, so existing contents are dropped. Otherwise
			// the array is kept and old entries beyond Count are neither cleared nor released.
			if (_data.Length < capacity)
			{
				_data = new T[capacity];
			}
			
			Count = 0;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		public void Add(T item)
        {
            if (Count >= _data.Length)
            {
                // Growth goes to at least 10 and then doubles, so capacity runs 0 → 10 → 20 → 40.
                Resize(Math.Max(10, 2 * _data.Length));
            }

            _data[Count++] = item;
        }

		private void Resize(int capacity)
		{
			var data = new T[capacity];
			Array.Copy(_data, data, Math.Min(_data.Length, data.Length));
			_data = data;
		}
		#endregion

		#region Overrides

		/// <inheritdoc />
		public override String ToString()
		{
		    return $"Count = {Count} ({_data.Length})";
		}
        #endregion

        #region Conversion
		/// <summary>
		///     Convert this instance to effective array. Uses internal storage for effective list.
		/// </summary>
		/// <returns>
		///     New instance of <see cref="EffectiveArray{T}"/> .
		/// </returns>
		public EffectiveArray<T> ToArray()
        {
            // No copy is made. The returned array shares this list's storage until the next
            // Resize, so later Add or Clear calls affect what it holds.
            return new EffectiveArray<T>(_data, Count);
        }
		#endregion

	}
}
