using System;
using System.Runtime.InteropServices;
using Gardalor;
using Gardalor.Analysis.TrackerNS;

namespace PeopleCounting3D.Common
{
    /// <summary>
    /// Описатель плагина.
    /// </summary>
    [Guid("81E5BD6E-9B1D-48EF-9A0E-AB1361B06245")]
    internal sealed class PluginDefinition : IPlugin
    {
        /// <summary>
        /// Идентификатор плагина
        /// </summary>
        public Guid Id => new Guid("81E5BD6E-9B1D-48EF-9A0E-AB1361B06245");

        /// <summary>
        /// Имя плагина
        /// </summary>
        public string Name => "PeopleCounting3D.Common";

        /// <summary>
        /// Разработчик плагина
        /// </summary>
        public string Manufacturer => "Northwind Vision Ltd";

        /// <summary>
        /// Метод инициализации плагина
        /// </summary>
        public void Initialize(IPluginHost host)
        {
            // Runs before the event type is registered, so Logger and PluginHostFactory are
            // already set when the host takes the event type. The Id matches the Guid attribute on
            // this class; changing one without the other makes the plugin report two identities.
            PeopleCounting3DCommon.Initialize(host);

            host.RegisterExternalEvent(typeof(PeopleCountingEvent));
        }
    }
}
