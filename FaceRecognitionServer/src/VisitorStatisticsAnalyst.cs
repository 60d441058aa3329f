using System.Runtime.InteropServices;

namespace FaceRecognition.Server
{
    /// <summary>The visitor statistics analyst (module "basic").</summary>
    [Guid("BB3B38A2-22D4-41B1-A577-32F2CF109F2B")]
    public class VisitorStatisticsAnalyst : FaceAnalyst
    {
    }
}
