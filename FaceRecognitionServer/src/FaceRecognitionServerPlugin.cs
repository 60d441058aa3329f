using System.Runtime.InteropServices;
using Gardalor;

namespace FaceRecognition.Server
{
    /// <summary>The server side of face recognition, loaded by the server from its plug-ins folder: registers the face analysts.</summary>
    [Guid("3D6F1A2B-8C47-4E59-B1D0-7A2C9E4F5B81")]
    internal class FaceRecognitionServerPlugin : IPlugin
    {
        public string Name => "FaceRecognitionServer";

        public void Initialize(IPluginHost host)
        {
            host.RegisterAnalyst(typeof(LightFaceAnalyst));
            host.RegisterAnalyst(typeof(CompleteFaceAnalyst));
            host.RegisterAnalyst(typeof(VisitorStatisticsAnalyst));
        }
    }
}
