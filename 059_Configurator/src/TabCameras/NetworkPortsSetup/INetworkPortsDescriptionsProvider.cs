/*
 * Lists a channel's network port descriptions, with the HTTP port included on request. Callers can
 * raise and observe a change notification.
 */
using System;
using System.Collections.Generic;

using Gardalor.Config;


namespace Configurator.TabCameras.NetworkPortsSetup
{
    internal interface INetworkPortsDescriptionsProvider
    {
        IEnumerable<Model.NetworkPortDescription> GetPortsDescriptions(SecChannel chDef, bool addHttpPortDescription);
        event Action PortsDescriptionsChanged;
        void RaisePortsDescriptionsChanged();
    }
}
