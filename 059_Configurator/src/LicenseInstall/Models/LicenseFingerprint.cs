using Gardalor.ClientServer.LicenseInstall;

namespace Configurator.LicenseInstall.Models
{
    /// <summary>
    /// Описывает fingeprint ключа лицензии.
    /// </summary>
    internal class LicenseFingerprint
    {
        /// <summary>
        /// Инициализирует экземпляр класса <see cref="LicenseFingerprint"/>.
        /// </summary>
        public LicenseFingerprint(FingerprintType fingerprintType, LicenseKeyVendor licenseKeyVendor, byte[] fingerprintBytes)
        {
            FingerprintType = fingerprintType;
            LicenseKeyVendor = licenseKeyVendor;
            // The array is stored as passed, so later changes made by the caller show through.
            FingerprintBytes = fingerprintBytes;
        }

        public FingerprintType FingerprintType { get; private set; }
        public LicenseKeyVendor LicenseKeyVendor { get; private set; }
        public byte[] FingerprintBytes { get; private set; }
        /// <summary>
        /// Получает значение, указывающее, пустые данные fingerprint'а.
        /// </summary>
        public bool IsEmpty { get { return FingerprintBytes.Length == 0; } }
    }
}
