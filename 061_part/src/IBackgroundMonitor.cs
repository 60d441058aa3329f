/// <summary>Watches the machine in the background: its collector reads the memory and the network adapters' load.</summary>
internal interface IBackgroundMonitor
{
    ISystemStateCollector GetCollector();
}
