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

        [Fact]
        public void Masked_horizontal_gradient_is_computed_at_the_masked_centre()
        {
            var matrix = new Matrix(3, 3, new byte[] { 0, 0, 90, 0, 0, 90, 0, 0, 90 });
            var mask = new BinaryMatrix(3, 3, new[] { false, false, false, false, true, false, false, false, false });
            var gradient = new short[9];

            Gradient.Horizontal(matrix, mask, gradient);

            Assert.Equal(new short[] { 0, 0, 0, 0, 360, 0, 0, 0, 0 }, gradient);
        }
    }
}
