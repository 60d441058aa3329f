using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Asks a server what a plug-in's server side tells about itself (CmdObject null), or its answer
    /// to the command CmdObject.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class AdditionalPluginInfoRequest : Request
    {
        public AdditionalPluginInfoRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid pluginId, object cmdObject)
            : base(serverUrls, authInfo)
        {
            PluginId = pluginId;
            CmdObject = cmdObject;
        }

        public Guid PluginId { get; set; }

        public object CmdObject { get; set; }
    }
}
