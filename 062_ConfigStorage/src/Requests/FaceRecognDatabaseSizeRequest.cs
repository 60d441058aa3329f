using System;
using Gardalor;
using Gardalor.ClientServer;

namespace Gardalor.ClientServer.FaceRecognitionLicense
{
    /// <summary>Asks the config storage for the largest face database a server of the system is licensed for.</summary>
    [Serializable, GardalorSerializable]
    public class FaceRecognDatabaseSizeRequest : ServerRequest
    {
        public FaceRecognDatabaseSizeRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }
    }
}
