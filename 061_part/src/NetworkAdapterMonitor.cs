/*
 * Pairs Windows "Network Interface" performance counter instances with NetworkInterface objects so
 * link speed and traffic can be read per interface id. RefreshAdapters rebuilds both counter
 * dictionaries, matching each non-loopback instance to the first interface whose name or
 * description contains the instance name. The two read methods look up the interface id and fall
 * back when no counter was paired: the interface's own speed for bandwidth, zero for traffic. The
 * dictionaries are cleared and refilled by RefreshAdapters while the getters read from them.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.NetworkInformation;

class NetworkAdapterMonitor : INetworkAdapterMonitor {

    /// <summary>
    /// Keyed by NetworkInterface.Id; entries are added to both dictionaries in pairs, so they hold
    /// the same keys.
    /// </summary>
    private readonly Dictionary<String, PerformanceCounter> _bandwidthCounters = new Dictionary<String, PerformanceCounter>();
    private readonly Dictionary<String, PerformanceCounter> _trafficCounters = new Dictionary<String, PerformanceCounter>();

    private const String LoopbackInstanceName = "lo";



    public Double GetLinkSpeedMbps (NetworkInterface networkInterface) {
        Double speed;

        if (this._bandwidthCounters.TryGetValue(networkInterface.Id, out PerformanceCounter counter)) {
            speed = counter.NextValue();
        }
        else {
            speed = networkInterface.Speed;
        }

        // Bits per second become megabits by 1024-based division, rounded to two decimals:
        // 100,000,000 gives 100000000 / 1048576 = 95.37.
        return ( Math.Round(speed / 1024 / 1024, 2) );
    }

    public Double GetTrafficMbps (NetworkInterface networkInterface) {
        if (this._trafficCounters.TryGetValue(networkInterface.Id, out PerformanceCounter counter)) {
            // Bytes Total/sec is multiplied by 8 for bits: 1,310,720 bytes/s gives 10,485,760
            // bits, which is 10.0; the first NextValue on a new rate counter returns 0.
            return Math.Round(counter.NextValue() * 8 / 1024.0 / 1024.0, 2);
        }
        else {
            return 0.0;
        }
    }



    public void RefreshAdapters () {
        try {
            // Any exception is logged and swallowed, leaving only the entries added before the
            // failure, since the dictionaries were already cleared.
            this.LoadCounters();
        }
        catch ( Exception ex ) {
            LogManager.Error(ex, "Unforeseen error when initializing the list of network adapters.");
        }
    }

    void LoadCounters () {
        // Clearing first means a refresh drops interfaces that no longer match any counter
        // instance.
        this._trafficCounters.Clear();
        this._bandwidthCounters.Clear();

        PerformanceCounterCategory category = new PerformanceCounterCategory("Network Interface");

        foreach ( String instanceName in category.GetInstanceNames() ) {
            // Instance names equal to "lo" in any letter case are skipped.
            if ( instanceName.ToLowerInvariant() != LoopbackInstanceName ) {
                PerformanceCounter bandwidthCounter = new PerformanceCounter {
                    CategoryName = "Network Interface",
                    CounterName  = "Current Bandwidth",
                    InstanceName = instanceName
                };

                PerformanceCounter trafficCounter = new PerformanceCounter {
                    CategoryName = "Network Interface",
                    CounterName  = "Bytes Total/sec",
                    InstanceName = instanceName
                };

                // The interface list is fetched again for each counter instance.
                NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
                NetworkInterface matchingInterface = this.FindInterface(trafficCounter.InstanceName, interfaces);

                // Instances with no matching interface are dropped, and a later instance matching
                // the same interface overwrites the earlier pair.
                if ( matchingInterface != null ) {
                    this._trafficCounters[matchingInterface.Id] = trafficCounter;
                    this._bandwidthCounters[matchingInterface.Id]  = bandwidthCounter;
                }
            }
        }
    }

    private NetworkInterface FindInterface (String instanceName, IEnumerable<NetworkInterface> interfaces) {
        if ( interfaces == null ) return null;

        String targetName = instanceName.ToLowerInvariant();

        // Matching is a lower-cased substring test, and FirstOrDefault takes the first candidate
        // in enumeration order when several descriptions or names contain the instance name.
        return interfaces.FirstOrDefault(candidate
            => candidate.Description.ToLowerInvariant().Contains(targetName)
            || candidate.Name.ToLowerInvariant().Contains(targetName)
        );
    }

}
