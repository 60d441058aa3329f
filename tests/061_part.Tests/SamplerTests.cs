using System;
using System.Diagnostics;
using System.Linq;
using Xunit;

namespace PlatformServices.Tests
{
    /// <summary>The CPU and memory samplers, where Mono reads the counters from /proc.</summary>
    public class SamplerTests
    {
        [Fact]
        public void TheProcessSamplerMeasuresTheWorkDoneSinceTheLastSample()
        {
            using (var sampler = new ProcessUsageSampler())
            {
                var watch = Stopwatch.StartNew();
                double sink = 0;
                // Spins on every core: on a loaded machine one spinning thread can get less than the
                // quarter of a core asked below.
                System.Threading.Tasks.Parallel.For(0, Environment.ProcessorCount, i =>
                {
                    double own = 0;
                    while (watch.ElapsedMilliseconds < 400)
                        own += Math.Sqrt(watch.ElapsedTicks);
                    lock (watch)
                        sink += own;
                });
                ProcessUsageSnapshot busy = sampler.Sample();
                Assert.True(busy.CpuPercent > 100.0 / Environment.ProcessorCount / 4, "cpu " + busy.CpuPercent + " " + sink);
                Assert.InRange(busy.CpuPercent, 0.0, 100.0);
                Assert.True(busy.MemoryMb > 1);
                Assert.Equal(Process.GetCurrentProcess().Threads.Count, busy.ThreadCount, new ToleranceComparer(5));

                System.Threading.Thread.Sleep(400);
                Assert.True(sampler.Sample().CpuPercent < busy.CpuPercent);
            }
        }

        [Fact]
        public void TheSystemSamplerGivesTheMachinesLoadBetweenZeroAndAHundred()
        {
            using (var sampler = new SystemCpuSampler())
            {
                System.Threading.Thread.Sleep(300);
                Assert.InRange(sampler.ReadCpuUsage(), 0.0, 100.0);
            }
        }

        private class ToleranceComparer : System.Collections.Generic.IEqualityComparer<int>
        {
            private readonly int _tolerance;

            public ToleranceComparer(int tolerance)
            {
                _tolerance = tolerance;
            }

            public bool Equals(int x, int y) => Math.Abs(x - y) <= _tolerance;

            public int GetHashCode(int obj) => 0;
        }
    }
}
