/*
 * Integer and floating-point helpers that keep values inside bounds, either clamping them or
 * replacing them with a default.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace Recar2.Algorithms
{
	static class SolutionExtensions
	{
		/// <summary>
		/// Out-of-range values become defaultValue, not the nearest bound: 12 in [0, 10] with
		/// default 5 gives 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerStepThrough]
		public static int GetSafeValueInRange(this int value, int lowerBoundInclusive, int upperBoundInclusive, int defaultValue)
		{
			if (value < lowerBoundInclusive)
			{
				value = defaultValue;
			}
			else if (value > upperBoundInclusive)
			{
				value = defaultValue;
			}

			return value;
		}

		/// <summary>
		/// Clamps to the nearest bound: 12 in [0, 10] gives 10 and -3 gives 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerStepThrough]
		public static int GetSafeValueInRange(this int value, int lowerBoundInclusive, int upperBoundInclusive)
		{
			if (value < lowerBoundInclusive)
			{
				value = lowerBoundInclusive;
			}
			else if (value > upperBoundInclusive)
			{
				value = upperBoundInclusive;
			}

			return value;
		}

		/// <summary>
		/// Only raises a value to the floor and sets no upper limit: 2 with floor 5 gives 5.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerStepThrough]
		public static int GetSafeValueUpper(this int value, int lowerBoundInclusive)
		{
			if (value < lowerBoundInclusive)
			{
				value = lowerBoundInclusive;
			}

			return value;
		}

		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerStepThrough]
		public static double GetSafeValueUpper(this double value, double lowerBoundInclusive)
		{
			if (value < lowerBoundInclusive)
			{
				value = lowerBoundInclusive;
			}

			return value;
		}

		/// <summary>
		/// Same floor rule for float input, with the result widened to double on return.
		/// </summary>
		[MethodImpl(MethodImplOptions.AggressiveInlining)]
		[DebuggerStepThrough]
		public static double GetSafeValueUpper(this float value, float lowerBoundInclusive)
		{
			return value < lowerBoundInclusive ? lowerBoundInclusive : value;
		}
	}
}
