using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Gardalor.PlatformDependent.PerfomanceCounters.Exceptions;

namespace Gardalor.PlatformDependent
{
    /// <summary>
    /// The performance counters of the platform the server runs on: the memory status from /proc/meminfo
    /// on Linux, from GlobalMemoryStatusEx on Windows.
    /// </summary>
    public class ActualPlatformServices : IMemoryStatusSource
    {
        public IMemoryStatusSource GetPerformCounters()
        {
            return this;
        }

        public MemoryStatus GetMemoryStatus()
        {
            try
            {
                if (File.Exists("/proc/meminfo"))
                {
                    string[] lines = File.ReadAllLines("/proc/meminfo");
                    return new MemoryStatus { TotalPhysical = ReadKiloBytes(lines, "MemTotal:"), AvailablePhysical = ReadKiloBytes(lines, "MemAvailable:") };
                }
                var status = new MemoryStatusEx { Length = (uint)Marshal.SizeOf(typeof(MemoryStatusEx)) };
                if (!GlobalMemoryStatusEx(ref status))
                {
                    throw new MemoryStatusReadException("Could not get the status of system memory");
                }
                return new MemoryStatus { TotalPhysical = status.TotalPhys, AvailablePhysical = status.AvailPhys };
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is DllNotFoundException || ex is EntryPointNotFoundException)
            {
                throw new MemoryStatusReadException("Could not get the status of system memory", ex);
            }
        }

        private static ulong ReadKiloBytes(string[] lines, string key)
        {
            string line = lines.FirstOrDefault(l => l.StartsWith(key, StringComparison.Ordinal));
            if (line == null)
            {
                throw new MemoryStatusReadException("/proc/meminfo has no " + key);
            }
            return ulong.Parse(line.Substring(key.Length).Trim().Split(' ')[0]) * 1024;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct MemoryStatusEx
        {
            public uint Length;
            public uint MemoryLoad;
            public ulong TotalPhys;
            public ulong AvailPhys;
            public ulong TotalPageFile;
            public ulong AvailPageFile;
            public ulong TotalVirtual;
            public ulong AvailVirtual;
            public ulong AvailExtendedVirtual;
        }

        [DllImport("kernel32.dll", SetLastError = true)]
        private static extern bool GlobalMemoryStatusEx(ref MemoryStatusEx status);
    }
}
