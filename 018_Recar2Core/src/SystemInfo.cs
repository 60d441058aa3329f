/*
 * Reports memory figures for the current process and the machine. Process figures come from one
 * cached Process object that is refreshed before each read, because Process keeps old property
 * values until Refresh is called. Free physical memory is tried from a performance counter, then
 * from a WMI query, and -1 means neither gave a value. GetMemoryUsageText combines these figures
 * into one invariant-culture log line in megabytes.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using Dalledor.Diagnostics.Logs;
using Recar2.Shared;
using static Recar2.Shared.Extensions;

namespace Recar2.Core {
    // http://www.codeproject.com/Articles/3436/Using-Performance-Counters-in-Network-Management
    // http://stackoverflow.com/questions/105031/how-do-you-get-total-amount-of-ram-the-computer-has
    // http://support.microsoft.com/kb/828398
    // http://msdn.microsoft.com/en-us/library/windows/desktop/aa394239(v=vs.85).aspx
    // http://stackoverflow.com/questions/10593752/how-can-i-determine-total-used-and-available-memory-with-wmi

    public static class SystemInfo {
        private static readonly ILog Log = LogManager.GetLog(typeof(SystemInfo));

        private static readonly ISystemMetricProvider<Int64>[] _freeMemoryProviders = {
            new FreeMemoryFromPerformanceCounter(),
            new FreeMemoryFromWMI()
        };

        private static readonly Lazy<Process> _process = new Lazy<Process>(Process.GetCurrentProcess);

        public static Int64 GetWorkingSet64() {
            _process.Value.Refresh();
            return _process.Value.WorkingSet64;
        }

        public static Int64 GetPrivateMemorySize64() {
            _process.Value.Refresh();
            return _process.Value.PrivateMemorySize64;
        }

        public static Int64 GetVirtualMemorySize64() {
            _process.Value.Refresh();
            return _process.Value.VirtualMemorySize64;
        }

        /// <summary>
        /// Providers are tried in array order, and the first value other than -1 wins.
        /// </summary>
        public static Int64 GetFreeMemory() {
            foreach (var provider in _freeMemoryProviders) {
                var value = provider.GetMetricValue();
                if (value != -1)
                    return value;
            }

            return (-1);   // NA
        }

        public static String GetMemoryUsageText() {
            var freeMemory = GetFreeMemory();

            var process = _process.Value;
            process.Refresh();

            // When free memory is unavailable, the last field shows ??? instead of a number.
            return String.Format(CultureInfo.InvariantCulture,
                "Memory usage: working set: {0:0.0} Mb, private: {1:0.0} Mb, virtual: {2:0.0} Mb, managed: {3:0.0} Mb. Free memory: {4} Mb.",
                process.WorkingSet64.Mb(), process.PrivateMemorySize64.Mb(), process.VirtualMemorySize64.Mb(),
                GC.GetTotalMemory(false).Mb(),
                freeMemory != -1 ? GetFreeMemory().Mb().ToString("0.0", CultureInfo.InvariantCulture) : "???");
        }

        private interface ISystemMetricProvider<out T> {
            T GetMetricValue();
        }

        private sealed class FreeMemoryFromPerformanceCounter : ISystemMetricProvider<Int64> {
            /// <summary>
            /// The counter is created on the first read rather than when the type loads.
            /// </summary>
            private static readonly
                Lazy<PerformanceCounter> _prefomanceCounter = new Lazy<PerformanceCounter>(
                    () => {
                        return new PerformanceCounter("Memory", "Available Bytes");
                    });

            /// <summary>
            /// Once reading the counter throws InvalidOperationException, this flag stays set and
            /// the provider returns -1 for the rest of the process without trying again.
            /// </summary>
            private static Boolean _perfomaceCounterIsCorrupted;

            public Int64 GetMetricValue() {
                if (_perfomaceCounterIsCorrupted)
                    return -1;

                try {
                    // NextValue returns a float number of available bytes, which is converted to a
                    // whole Int64.
                    return Convert.ToInt64(_prefomanceCounter.Value.NextValue());
                }
                catch (InvalidOperationException ex) {
                    Log.Error("Windows performance counter is corrupted.", ex);
                    _perfomaceCounterIsCorrupted = true;
                }

                return -1;
            }
        }

        private sealed class FreeMemoryFromWMI : ISystemMetricProvider<Int64> {
            private static System.Management.ManagementObjectSearcher GetSearcher() {
                var query = new System.Management.ObjectQuery("SELECT FreePhysicalMemory FROM CIM_OperatingSystem");
                var scope = new System.Management.ManagementScope();
                // ReturnImmediately with Rewindable turned off makes the result a forward-only
                // enumeration.
                var searcherOptions = new System.Management.EnumerationOptions() { ReturnImmediately = true, Rewindable = false };
                var searcher = new System.Management.ManagementObjectSearcher(scope, query, searcherOptions);

                return searcher;
            }

            private static readonly
                Lazy<System.Management.ManagementObjectSearcher> _searcher = new Lazy<System.Management.ManagementObjectSearcher>(GetSearcher);

            public Int64 GetMetricValue() {
                try {
                    // Only the first returned object is read. FreePhysicalMemory is in kilobytes,
                    // so multiplying by 1024 gives bytes; for example, 2048 becomes 2,097,152.
                    foreach (var result in _searcher.Value.Get()) {
                        return Convert.ToInt64(result["FreePhysicalMemory"]) * 1024;
                    }
                }
                catch (Exception ex) when (!ex.IsCritical()) { }

                return -1;
            }
        };
    }
}
