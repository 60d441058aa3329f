/*
 * Holds one key identifier, set once in the constructor.
 */
namespace Configurator.LicenseInstall
{
    internal class GuardantKeyInfo
    {
        public GuardantKeyInfo(uint keyId)
        {
            KeyId = keyId;
        }

        public uint KeyId { get; private set; }
    }
}
