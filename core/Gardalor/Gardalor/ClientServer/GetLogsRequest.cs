using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Downloads a server's logs: the server answers with Status messages while it packs them and
    /// then with Packets of the archive, the last flagged isLast.
    /// </summary>
    [Serializable, GardalorSerializable]
    public class GetLogsRequest : ServerRequest
    {
        public GetLogsRequest(ServerUrls serverUrls, AuthInfo authInfo, LogsType type = LogsType.All)
            : base(serverUrls, authInfo)
        {
            Type = type;
        }

        public enum LogsType
        {
            All
        }

        public enum Status
        {
            AllFilesArchivingSuccess
        }

        [Serializable, GardalorSerializable]
        public class Packet
        {
            public byte[] bytes;

            public bool isLast;
        }

        public LogsType Type { get; set; }
    }
}
