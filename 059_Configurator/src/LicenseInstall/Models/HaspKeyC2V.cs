namespace Configurator.LicenseInstall.Models
{
    internal class HaspKeyC2V
    {
        /// <summary>
        /// С2В ключа или хоста
        /// </summary>
        public HaspKeyC2V(C2VType c2VType, byte[] c2VBytes)
        {
            C2VType = c2VType;
            C2VBytes = c2VBytes;
        }

        /// <summary>
        /// С2В ключа или хоста. Отправлять С2В ЮСБ ключей или С2В хоста на сервер активации?
        /// </summary>
        public C2VType C2VType { get; }

        /// <summary>
        /// Байты с2v
        /// </summary>
        public byte[] C2VBytes { get; }

        /// <summary>
        /// Throws if C2VBytes is null, because the constructor accepts null without checking.
        /// </summary>
        public bool IsEmpty => C2VBytes.Length == 0;
    }
}
