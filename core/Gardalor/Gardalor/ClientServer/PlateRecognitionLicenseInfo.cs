using System;

namespace Gardalor.ClientServer
{
    /// <summary>A server's trial licence of plate recognition, as the activation service issued it.</summary>
    [Serializable]
    public class PlateRecognitionLicenseInfo
    {
    }
}
