using System.Runtime.InteropServices;

namespace FaceRecognition.Server
{
    /// <summary>The light face module's analyst (module "light").</summary>
    [Guid("74C3C7B3-21CC-440D-9AE4-8A041EADC240")]
    public class LightFaceAnalyst : FaceAnalyst
    {
    }
}
