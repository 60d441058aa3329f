/*
 * Takes license bytes received offline for a Guardant key and, on Next, checks that they belong to
 * the selected key. Any non-null UsbKeyLicenseData enables Next. GoNext compares the first four
 * bytes with the key id and raises SuccessReceivedLicenseBytes with the data, or
 * LicenceFileNotMatchUsbId if they do not match.
 */
using GUISDK.Helpers;
using System;
using System.IO;

namespace Configurator.LicenseInstall
{
    internal class GuardantKeyOfflineLicenseReceiverVm : LicenseInstallStepVm
    {
        private readonly GuardantKeyInfo _guardantKeyInfo;

        public byte[] UsbKeyLicenseData
        {
            get
            {
                return NotifyPropertyGet(() => UsbKeyLicenseData);
            }

            set
            {
                NotifyPropertySet(() => UsbKeyLicenseData, value);
                CanNext = value != null;
            }
        }

        public event Action<byte[]> SuccessReceivedLicenseBytes;

        public event Action LicenceFileNotMatchUsbId;

        public event Action Back;

        public override void Dispose()
        {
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
                this.SuccessReceivedLicenseBytes?.Invoke(UsbKeyLicenseData);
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

        private bool IsLicenseSuitableForSelectedKey()
        {
            // With fewer than four bytes there is no id to read, so the check fails instead of
            // letting ReadUInt32 throw at the end of the stream.
            if (UsbKeyLicenseData == null || UsbKeyLicenseData.Length < 4)
            {
                return false;
            }

            using (MemoryStream stream = new MemoryStream(UsbKeyLicenseData))
            {
                using (BinaryReader binaryReader = new BinaryReader(stream))
                {
                    // BinaryReader reads little-endian. Leading bytes 05 00 00 00 give 5, which
                    // matches a key whose KeyId is 5.
                    return _guardantKeyInfo.KeyId == binaryReader.ReadUInt32();
                }
            }
        }
    }
}
