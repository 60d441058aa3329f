using System;

namespace Gardalor.ClientServer
{
    /// <summary>Asks a server for the drives it can keep the archive on (a List of ArchiveDriveInfo).</summary>
    [Serializable, GardalorSerializable]
    public class DrivesInfoRequest : ServerRequest
    {
        public DrivesInfoRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
