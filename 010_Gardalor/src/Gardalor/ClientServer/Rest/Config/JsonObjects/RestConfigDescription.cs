/*
 * Data object that the config description resource returns, holding config id, server id and
 * version string, and marked with both serialization attributes.
 */
using System;

namespace Gardalor.ClientServer.Rest.Config.JsonObjects
{
    [Serializable]
    [GardalorSerializable]
    public class RestConfigDescription
    {
        public Guid ConfigId { get; set; }
        public Guid CurrentServerId { get; set; }
        public string CurrentServerVersion { get; set; }
    }
}
