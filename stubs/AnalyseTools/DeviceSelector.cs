// Stands in for the AnalyseTools neural-network runtime: picks the device a plug-in's network runs on.
using System;
using System.IO;
using AnalyseTools.NeuralNetworks.Invokers;

namespace AnalyseTools.NeuralNetworks
{
    public class DeviceSelector
    {
        private readonly Guid _pluginId;
        private readonly bool _preferGpu;

        public DeviceSelector(Guid pluginId, bool preferGpu)
        {
            _pluginId = pluginId;
            _preferGpu = preferGpu;
        }

        /// <summary>
        /// The GPU when one is wanted and the machine has an NVIDIA driver, else the CPU.
        /// </summary>
        public DeviceQueue GetDevice()
        {
            bool hasGpu = File.Exists("/dev/nvidia0")
                          || File.Exists(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "nvcuda.dll"));
            return new DeviceQueue(_preferGpu && hasGpu ? DeviceQueue.DeviceType.Gpu : DeviceQueue.DeviceType.Cpu);
        }
    }
}
