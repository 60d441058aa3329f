// Stands in for the AnalyseTools neural-network runtime: the device a network runs on.
namespace AnalyseTools.NeuralNetworks.Invokers
{
    public class DeviceQueue
    {
        public enum DeviceType
        {
            Cpu,
            Gpu,
        }

        public DeviceQueue(DeviceType type)
        {
            Type = type;
        }

        public DeviceType Type { get; }
    }
}
