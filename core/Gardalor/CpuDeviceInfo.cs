using System;
using System.IO;
using System.Linq;
using Gardalor.PlatformDependent.SystemDeviceInfo.Exceptions;
using Microsoft.Win32;

/// <summary>
/// The machine's processor: its clock rate from /proc/cpuinfo or cpufreq on Linux, from the registry on
/// Windows.
/// </summary>
public class CpuDeviceInfo
{
    private const string CpuFrequencyFile = "/sys/devices/system/cpu/cpu0/cpufreq/cpuinfo_max_freq";

    /// <summary>Throws CpuInfoException when the system tells no clock rate.</summary>
    public double GetClockRateInMHz()
    {
        try
        {
            if (File.Exists("/proc/cpuinfo"))
            {
                string line = File.ReadAllLines("/proc/cpuinfo").FirstOrDefault(l => l.StartsWith("cpu MHz", StringComparison.Ordinal));
                if (line != null)
                {
                    return double.Parse(line.Substring(line.IndexOf(':') + 1).Trim(), System.Globalization.CultureInfo.InvariantCulture);
                }
                if (File.Exists(CpuFrequencyFile))
                {
                    return double.Parse(File.ReadAllText(CpuFrequencyFile).Trim(), System.Globalization.CultureInfo.InvariantCulture) / 1000;
                }
                throw new CpuInfoException("The system tells no clock rate of its processor");
            }
            object rate = Registry.GetValue(@"HKEY_LOCAL_MACHINE\HARDWARE\DESCRIPTION\System\CentralProcessor\0", "~MHz", null);
            if (rate == null)
            {
                throw new CpuInfoException("The system tells no clock rate of its processor");
            }
            return Convert.ToDouble(rate);
        }
        catch (Exception ex) when (ex is IOException || ex is FormatException || ex is UnauthorizedAccessException)
        {
            throw new CpuInfoException("The clock rate of the processor could not be read", ex);
        }
    }
}
