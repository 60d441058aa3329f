/*
 * Entry point that the host loads. Id rebuilds, field by field, the same GUID given in the
 * attribute. Initialize registers Analyst as the analyst type this plugin provides.
 */
using System;
using Gardalor;
using Gardalor.Analysis;

namespace PeopleCounting3D.Server.Persee
{
    [System.Runtime.InteropServices.Guid("958F2D97-5AC8-4890-A4A1-96E4D1D33A22")]
    internal sealed class PluginDefinition : IPlugin
    {
        public Guid Id => new Guid(0x958F2D97, 0x5AC8, 0x4890, 0xA4, 0xA1, 0x96, 0xE4, 0xD1, 0xD3, 0x3A, 0x22);
        public string Name => "PeopleCounting3DPersee.Server";
        public string Manufacturer => "Example Vision Systems LLC";
        public void Initialize(IPluginHost host)
        {
            host.RegisterAnalyst(typeof(Analyst));
        }
    }
}
