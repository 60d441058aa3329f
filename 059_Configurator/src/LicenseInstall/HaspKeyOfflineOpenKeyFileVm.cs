/*
 * Holds a license file chosen for a HASP key during offline install. Next becomes available once
 * bytes are set, and GoNext hands those bytes to HaspKeyBytesLoaded subscribers. GoBack hands
 * control to the Back action.
 */
using System;

namespace Configurator.LicenseInstall
{
	internal class HaspKeyOfflineOpenKeyFileVm : LicenseInstallStepVm
	{
		public event Action<byte[]> HaspKeyBytesLoaded;
		public Action Back;


		public byte[] SoftKeyLicenseBytes
		{
			// Assigning null disables Next again. For example, clearing the loaded file sets
			// CanNext back to false.
			get { return NotifyPropertyGet(() => SoftKeyLicenseBytes); }
			set
			{
				NotifyPropertySet(() => SoftKeyLicenseBytes, value);

				CanNext = SoftKeyLicenseBytes != null;
			}
		}

		public string C2VFilePath { get; }


		public HaspKeyOfflineOpenKeyFileVm(string c2VFilePath)
		{
			this.C2VFilePath = c2VFilePath;
			// Next starts disabled because no file is loaded yet. Going back is allowed from the
			// start.
			this.CanNext = false;
			this.CanBack = true;
		}


		public override void Dispose()
		{
			this.HaspKeyBytesLoaded = null;
		}


		public override void GoBack()
		{
			this.Back?.Invoke();
		}

		public override void GoNext()
		{
			// Sends the bytes currently held, which the CanNext gate keeps non-null when Next is
			// enabled through the UI.
			this.HaspKeyBytesLoaded(this.SoftKeyLicenseBytes);
		}
	}
}
