/*
 * Immutable pair of in and out counts with value equality, passed between the analyst and the
 * archive agent.
 */
namespace PeopleCounting3D.Server
{
    public sealed class CountingResult
    {
        public long InCount { get; }
        public long OutCount { get; }

        public CountingResult(long inCount, long outCount)
        {
            InCount = inCount;
            OutCount = outCount;
        }

        /// <summary>
        /// Each access builds a new instance, so compare with Equals, not by reference.
        /// </summary>
        public static CountingResult Empty => new CountingResult(0, 0);

        public override bool Equals(object obj)
        {
            if (!(obj is CountingResult))
            {
                return false;
            }

            var other = (CountingResult)obj;

            return Equals(other);
        }

        public bool Equals(CountingResult other)
        {
            return InCount == other.InCount &&
                   OutCount == other.OutCount;
        }

        public override int GetHashCode()
        {
            // Multiplication binds tighter than XOR, so this is (InCount hash * 397) ^ OutCount
            // hash.
            return InCount.GetHashCode() * 397 ^
                   OutCount.GetHashCode();
        }
    }
}
