using Recar2.Algorithms;
using Recar2.Algorithms.Primitives;
using Xunit;

namespace Recar2.Algorithms.Tests
{
    public class MaskedAnalysisTests
    {
        [Fact]
        public void MinMax_reads_only_the_masked_pixels()
        {
            byte min, max;
            Analyzing.MinMax(new Matrix(3, 1, new byte[] { 200, 10, 20 }), new BinaryMatrix(3, 1, new[] { false, true, true }), out min, out max);

            Assert.Equal(10, min);
            Assert.Equal(20, max);
        }
    }
}
