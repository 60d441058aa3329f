/*
 * Reads total machine CPU usage from the Processor performance counter by comparing each new raw
 * sample with the previous one, so each reading covers the interval since the last call or
 * construction.
 */
using System;
using System.Diagnostics;

using CommonTools;

class SystemCpuSampler : IDisposable {

    private readonly PerformanceCounter _counter;
    private CounterSample _previousSample;


    public SystemCpuSampler () {
        this._counter = new PerformanceCounter {
            CategoryName = "Processor",
            CounterName = "% Processor Time",
            InstanceName = "_Total",
            ReadOnly = true
        };
        // Sampling here gives the first ReadCpuUsage call a baseline.
        this._previousSample = this._counter.NextSample();
    }

    public void Dispose () {
        this._counter.Dispose();
    }

    public Double ReadCpuUsage () {
        CounterSample currentSample = this._counter.NextSample();
        Double usage = CounterSample.Calculate(this._previousSample, currentSample);

        this._previousSample = currentSample;
        
        return MathComparableUtils<Double>.Clamp(usage, 0.0, 100.0);
    }

}
