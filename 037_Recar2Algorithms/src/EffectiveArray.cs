using System;
using System.Runtime.CompilerServices;


namespace Recar2.Algorithms
{
    /// <summary>
    ///     Effective array. Stores information about count of stored elements.
    /// </summary>
    public sealed class EffectiveArray<T>
    {
		#region Fields

		/// <summary>
		///     Represents empty effective array.
		/// </summary>
		public static readonly EffectiveArray<T> Empty = new EffectiveArray<T>(0);

		/// <summary>
		/// Data.Length can exceed Count. Only the first Count entries are meaningful.
		/// </summary>
		private T[] data;
		#endregion

		#region Properties
		/// <summary>
		///    The actual data storage.
		/// </summary>
		public T[] Data
		{
			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			get => data;

			[MethodImpl(MethodImplOptions.AggressiveInlining)]
			private set => data = value;
		}

		/// <summary>
		///     Number of elements currently stored in the array.
		/// </summary>
		public int Count
		{
			get;
			private set;
		}

		#endregion

		#region Constructors

		/// <summary>
		///     Initializes a new instance of the <see cref="EffectiveArray{T}"/> class.
		/// </summary>
		/// <param name="count">
		///     Initial size of the <see cref="Data"/> array storage.
		/// </param>
		public EffectiveArray(int count = 0)
        {
            // Allocates exactly count default-valued elements, so Count equals Data.Length.
            Data = new T[count];
            Count = count;
        }

        /// <summary>
        ///     Initializes a new instance of the <see cref="EffectiveArray{T}"/> class for internal use fom <see cref="EffectiveList{T}.ToArray()"/>.
        /// </summary>
        /// <param name="data">
        ///     Data array to be stored.
        /// </param>
        /// <param name="count">
        ///     Count of valid elements in array.
        /// </param>
        internal EffectiveArray(T[] data, int count)
        {
            // The caller's array is stored without copying. Count may be smaller than data.Length.
            Data = data;
            Count = count;
        }
		#endregion

		#region Methods

		/// <summary>
		///     Resize this buffer to specified size. If requested size is greater then current data storage size then data storage is reallocated.
		/// </summary>
		/// <param name="count">
		///     Size to be reallocated.
		/// </param>
		public void Reallocate(int count)
		{
			// Storage is reallocated only when growing, and the old contents are not carried over.
			// For example, with Length 8, Reallocate(5) keeps the array, while Reallocate(12)
			// gives a new 12-element array of defaults.
			if (count > Data.Length)
			{
				Data = new T[count];
			}

			// When the size shrinks or stays the same, the elements beyond Count stay in Data and
			// are not cleared.
			Count = count;
		}
		#endregion

		#region Overrides

		/// <summary>
		///     Returns printable representation of instance.
		/// </summary>
		public override String ToString()
		{
		    return $"Count = {Count} ({Data.Length})";
		}
		#endregion
	}
}
