using Analysis.Bricks;
using Xunit;

namespace AnalysisBricks.Tests
{
    public class ControlModesTests
    {
        [Fact]
        public void StoredModesKeepTheirNumbers()
        {
            Assert.Equal(new[] { 0, 1, 2 }, new[] { (int)UpdateState.Preparing, (int)UpdateState.Updating, (int)UpdateState.Ready });
            Assert.Equal(new[] { 0, 1, 2 }, new[] { (int)SODMotionAnalyseMode.NoAnalyse, (int)SODMotionAnalyseMode.Always, (int)SODMotionAnalyseMode.ByDetectionTime });
            Assert.Equal(new[] { 0, 5 }, new[] { (int)ApproximationMode.CODE, (int)ApproximationMode.RUNS });
            Assert.Equal(new[] { 1, 3 }, new[] { (int)ShapeMatchingMethod.ContoursMatchI1, (int)ShapeMatchingMethod.ContoursMatchI3 });
            Assert.Equal(3, (int)ComparisonMethod.Bhattacharyya);
        }
    }
}
