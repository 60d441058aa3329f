/*
 * Measures the current process's CPU share, private memory and thread count between successive
 * Sample calls, keeping the last processor time and timestamp as the baseline for the next call.
 */
using System;
using System.Diagnostics;

using CommonTools;

class ProcessUsageSampler : IDisposable {

    private readonly Process                      _process;
    private          TimeSpan                     _lastProcessorTime;
    private          DateTime                     _lastSampleTime;



    public ProcessUsageSampler () {
        this._process = Process.GetCurrentProcess();
        this._lastProcessorTime = this._process.TotalProcessorTime;
        this._lastSampleTime = DateTime.UtcNow;
    }



    public void Dispose () {
        this._process.Dispose();
    }

    public ProcessUsageSnapshot Sample () {
        this._process.Refresh();

        TimeSpan currentProcessorTime = this._process.TotalProcessorTime;
        DateTime now = DateTime.UtcNow;

        // Processor time used over wall time since the last sample, spread over all cores: 500 ms
        // over 1000 ms on 4 cores gives 12.5.
        Double cpu = (currentProcessorTime - this._lastProcessorTime).TotalMilliseconds
            / (now - this._lastSampleTime).TotalMilliseconds
            * 100.0
            / Environment.ProcessorCount;

        this._lastProcessorTime = currentProcessorTime;
        this._lastSampleTime = now;

        Double clampedCpu = MathComparableUtils<Double>.Clamp(cpu, 0.0, 100.0);
        // Private bytes divided by 1048576 give mebibytes.
        Double memory = this._process.PrivateMemorySize64 / 1048576.0;
        Int32 threads = this._process.Threads.Count;

        return new ProcessUsageSnapshot(clampedCpu, memory, threads);
    }

}
