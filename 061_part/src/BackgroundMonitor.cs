/*
 * Wires a memory reader and a network adapter monitor into one system state collector and hands it
 * out.
 */
using System.Threading.Tasks;

class BackgroundMonitor : IBackgroundMonitor {

    private readonly      ISystemStateCollector                    _collector;



    public BackgroundMonitor () {
        NetworkAdapterMonitor adapterMonitor = new NetworkAdapterMonitor();

        // The refresh task is started but not awaited, so the collector exists before the adapter
        // counters have loaded.
        Task refreshTask = new Task(() => adapterMonitor.RefreshAdapters(), TaskCreationOptions.LongRunning);
        refreshTask.Start();

        this._collector = new SystemStateCollector(new MemoryStatusReader(), adapterMonitor);
    }

    public ISystemStateCollector GetCollector () {
        return this._collector;
    }

}
