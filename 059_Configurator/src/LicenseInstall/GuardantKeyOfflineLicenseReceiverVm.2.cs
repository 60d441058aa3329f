/*
 * Wizard step that holds license file bytes and, on Next, checks them against the chosen key
 * before passing them on through an event. The bytes arrive through UsbKeyLicenseData, whose
 * setter also toggles CanNext; GoNext raises either the success event with the bytes or the
 * mismatch event, and GoBack raises Back.
 */
using System;
using System.IO;

namespace Configurator.LicenseInstall
{
    internal class GuardantKeyOfflineLicenseReceiverVm : LicenseInstallStepVm
    {
        private readonly GuardantKeyInfo _guardantKeyInfo;

        public event Action<byte[]> SuccessReceivedLicenseBytes;

        public event Action LicenceFileNotMatchUsbId;

        public event Action Back;

        public byte[] UsbKeyLicenseData
        {
            get { return NotifyPropertyGet(() => UsbKeyLicenseData); }
            set
            {
                NotifyPropertySet(() => UsbKeyLicenseData, value);
                CanNext = value != null;
            }
        }

        public override void Dispose()
        {
            // Clears every subscriber, so events raised after disposal reach no one.
            SuccessReceivedLicenseBytes = null;
            LicenceFileNotMatchUsbId = null;
            Back = null;
        }

        public GuardantKeyOfflineLicenseReceiverVm(GuardantKeyInfo guardantKeyInfo)
        {
            _guardantKeyInfo = guardantKeyInfo;
            CanBack = true;
        }

        public override void GoNext()
        {
            if (IsLicenseSuitableForSelectedKey())
            {
                SuccessReceivedLicenseBytes?.Invoke(UsbKeyLicenseData);
            }
            else
            {
                LicenceFileNotMatchUsbId?.Invoke();
            }
        }

        public override void GoBack()
        {
            Back?.Invoke();
        }

        /// <summary>
        /// Подходит ли лицензия (UsbKeyLicenseData) для выбранного ключа (_guardantKeyInfo.KeyId)
        /// </summary>
        /// <returns></returns>
        private bool IsLicenseSuitableForSelectedKey()
        {
            // Fewer than four bytes cannot hold the leading 32-bit key id, so such data never
            // matches.
            if (UsbKeyLicenseData == null || UsbKeyLicenseData.Length < 4)
            {
                return false;
            }

            using (MemoryStream memStream = new MemoryStream(UsbKeyLicenseData))
            using (BinaryReader reader = new BinaryReader(memStream))
            {
                // BinaryReader reads little-endian: leading bytes 01 00 00 00 give id 1, which
                // must equal KeyId.
                uint licenceKeyId = reader.ReadUInt32();
                return _guardantKeyInfo.KeyId == licenceKeyId;
            }
        }
    }
}
