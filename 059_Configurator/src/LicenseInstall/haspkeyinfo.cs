/*
 * Holds a license key's numeric id and type, both set only by the constructor; EmptySoftKeyInfo
 * builds a new SoftKey instance with id 0 on every access.
 */
using Gardalor.ClientServer.LicenseInstall;

namespace Configurator.LicenseInstall
{
    internal class HaspKeyInfo
    {
        public static HaspKeyInfo EmptySoftKeyInfo => new HaspKeyInfo(0, LicenseKeyTypes.SoftKey);

        public HaspKeyInfo(ulong keyId, LicenseKeyTypes keyType)
        {
            KeyId = keyId;
            KeyType = keyType;
        }

        public ulong KeyId { get; private set; }

        public LicenseKeyTypes KeyType { get; private set; }
    }
}
