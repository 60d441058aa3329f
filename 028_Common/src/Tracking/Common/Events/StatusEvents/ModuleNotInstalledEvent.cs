using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace Tracking.Common.Events.StatusEvents
{
    /// <summary>
    /// Модуль(для трекинга) не установлен. Или НС не установлен
    /// </summary>
    [Serializable, GardalorSerializable]
    [Guid("4A9928B9-80AB-4998-9088-6FAB4E700AF0")]
    [DistributeEventOnArchiveServer(true, false)]
    public sealed class ModuleNotInstalledEvent : StatusEvent
    {
        /// <summary>
        /// A marker event with no payload; it stands for a missing tracking module or a missing
        /// neural network.
        /// </summary>
        public ModuleNotInstalledEvent()
        {
        }
    }
}
