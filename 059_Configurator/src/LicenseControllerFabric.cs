using Gardalor.IPDevice;

namespace Configurator
{
    /// <summary>
    /// Gives the loader of the device models the program may connect (the device registry read beside the program).
    /// </summary>
    internal static class LicenseControllerFabric
    {
        public static DevTypesManager GetLoaderInstance()
        {
            return DevTypesManager.GetInstance();
        }
    }
}
