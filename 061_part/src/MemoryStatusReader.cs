/*
 * Fills a native memory status structure through GlobalMemoryStatusEx and returns it, throwing
 * when the native call reports failure.
 */
using Gardalor.PlatformDependent.PerfomanceCounters.Exceptions;

class MemoryStatusReader : IMemoryStatusReader {

    public MemoryStatus ReadMemoryStatus () {
        MEMORYSTATUSEX memoryStatus = new MEMORYSTATUSEX();

        if ( !NativeMemoryApi.GlobalMemoryStatusEx(memoryStatus) ) {
            throw new MemoryStatusReadException("Could not get the status of system memory");
        }

        return memoryStatus;
    }

}
