using System.Runtime.InteropServices;

namespace FaceRecognition.Server
{
    /// <summary>The complete face module's analyst (module "complete").</summary>
    [Guid("F5F3730A-715B-402D-A660-EAAE2832A613")]
    public class CompleteFaceAnalyst : FaceAnalyst
    {
    }
}
