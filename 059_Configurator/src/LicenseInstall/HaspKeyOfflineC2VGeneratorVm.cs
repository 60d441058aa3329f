/*
 * Drives an offline licensing step that builds a C2V packet from HASP keys and hands it to a
 * host-supplied save routine. Run reads the key C2Vs on a long-running background task, then
 * packetizes them on the caller's synchronization context and sets IsC2VGenerated. The save
 * command passes the packet to SaveC2VMethod and keeps the returned path, and GoNext reports that
 * path through SavedC2V.
 */
namespace Configurator.LicenseInstall
{
	using System;
	using System.Collections.Generic;
	using System.Windows.Input;

	using Gardalor;
	using Gardalor.ClientServer;
	using Gardalor.ClientServer.LicenseInstall;
	using Gardalor.GUI;

	using Configurator.LicenseInstall.Models;

	internal class HaspKeyOfflineC2VGeneratorVm : LicenseInstallStepVm
	{
		public readonly Guid ActivationCode;

		private readonly HaspKeyInfo _haspKeyInfo;
		private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;
		private readonly ServerLicensingDisabledFeatures _serverLicensingDisabledFeatures;
		private byte[] _packetizedC2Vbytes;
		private string _c2VFilePath;



		public HaspKeyOfflineC2VGeneratorVm(
			Guid activationCode, HaspKeyInfo haspKeyInfo, string c2VFilePath,
			IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider,
			ServerLicensingDisabledFeatures serverLicensingDisabledFeatures)
		{
			ActivationCode = activationCode;
			_haspKeyInfo = haspKeyInfo;
			_serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;
			_serverLicensingDisabledFeatures = serverLicensingDisabledFeatures;

			// An existing file at construction counts as generated and saved and enables Next at
			// once; Run still rebuilds _packetizedC2Vbytes afterwards.
			if (!String.IsNullOrEmpty(c2VFilePath) && System.IO.File.Exists(c2VFilePath))
			{
				_c2VFilePath = c2VFilePath;
				_packetizedC2Vbytes = System.IO.File.ReadAllBytes(_c2VFilePath);
				IsC2VGenerated = true;
				IsC2VSaved = true;
				CanNext = true;
			}
			CanBack = true;

			SaveC2VCommand = new RelayCommand(OnSaveC2VCommand);
		}



		public event Action<string> SavedC2V;

		public ICommand SaveC2VCommand { get; private set; }

		public bool IsC2VGenerated
		{
			get { return NotifyPropertyGet(() => IsC2VGenerated); }
			set { NotifyPropertySet(() => IsC2VGenerated, value); }
		}

		public bool IsC2VSaved
		{
			get { return NotifyPropertyGet(() => IsC2VSaved); }
			set { NotifyPropertySet(() => IsC2VSaved, value); }
		}

		public delegate string SaveC2VDelegate(Guid activationCode, byte[] c2VBytes);

		public SaveC2VDelegate SaveC2VMethod;
		public Action FailedC2VGeneration;
		public Action ErrorSavindToDriveC2V;
		public Action Back;



		public override void GoBack()
		{
			if (Back != null) Back();
		}

		public override void Dispose()
		{
			FailedC2VGeneration = null;
			ErrorSavindToDriveC2V = null;
			SavedC2V = null;
		}

		public override void Run()
		{
			base.Run();

			// Run must be called on a thread with a synchronization context, because
			// FromCurrentSynchronizationContext throws otherwise; the continuation then runs
			// there, so property changes and callbacks reach the UI thread.
			var task = new System.Threading.Tasks.Task<IList<HaspKeyC2V>>(
				GetHaspKeyC2VsRoutine,
				System.Threading.Tasks.TaskCreationOptions.LongRunning);

			task.ContinueWith(ContinuationAction,
				System.Threading.Tasks.TaskScheduler.FromCurrentSynchronizationContext());

			task.Start(System.Threading.Tasks.TaskScheduler.Default);
		}

		private IList<HaspKeyC2V> GetHaspKeyC2VsRoutine()
		{
			var haspKeys = new List<HaspKeyC2V>();

			// List order shapes the packet: the hard key's C2V comes first unless the key is the
			// empty soft key, and Network keys then append the soft key's C2V. Example: a Network
			// hard key gives [hard, soft], a non-network hard key gives [hard]. Empty C2Vs are
			// dropped, so the list can be empty.
			if (_haspKeyInfo.KeyId != HaspKeyInfo.EmptySoftKeyInfo.KeyId)
			{
				HaspKeyC2V hardKeyC2V = _serverLicenseKeysInfoProvider.GetHaspKeyC2V(_haspKeyInfo);
				if (!hardKeyC2V.IsEmpty) haspKeys.Add(hardKeyC2V);
			}

			if (_haspKeyInfo.KeyType == LicenseKeyTypes.Network)
			{
				var softKeyC2V = _serverLicenseKeysInfoProvider.GetHaspKeyC2V(HaspKeyInfo.EmptySoftKeyInfo);
				if (!softKeyC2V.IsEmpty) haspKeys.Add(softKeyC2V); // вторым идет ключ SentinelSL, иначе лицензия не активируется
			}

			return haspKeys;
		}

		private void ContinuationAction(System.Threading.Tasks.Task<IList<HaspKeyC2V>> t)
		{
			try
			{
				// IsFaulted and IsCanceled are tested first because reading Result on such a task
				// throws.
				if (t.IsFaulted || t.IsCanceled || t.Result == null)
				{
					if (FailedC2VGeneration != null) FailedC2VGeneration();
					return;
				}
				IList<HaspKeyC2V> haspKeyC2Vs = t.Result;

				_packetizedC2Vbytes = LicensePacketizer.PacketizeC2Vs(
					haspKeyC2Vs, ActivationCode, _haspKeyInfo.KeyType, _serverLicensingDisabledFeatures);

				IsC2VGenerated = true;
			}
			catch (Exception e)
			{
				// Packetizing failures are logged and reported through the not-saved callback, not
				// through FailedC2VGeneration.
				Logger.Factory.Log(e, "HaspKeyOfflineC2VGeneratorVM");
				NotifyAboutNotSavedC2V();
			}
		}

		public override void GoNext()
		{
			if (SavedC2V != null) SavedC2V(_c2VFilePath);
		}

		public void NotifyAboutNotSavedC2V()
		{
			if (ErrorSavindToDriveC2V != null) ErrorSavindToDriveC2V();
		}

		private void OnSaveC2VCommand(object obj)
		{
			if (SaveC2VMethod == null)
			{
				throw new GardalorException("Savec2VMethod delegate is not installed at HaspKeyOfflineC2Vgeneratorvm");
			}

			// The returned path is kept for GoNext; a null or empty result leaves Next disabled.
			_c2VFilePath = SaveC2VMethod(ActivationCode, _packetizedC2Vbytes);

			CanNext = !String.IsNullOrEmpty(_c2VFilePath);
		}
	}
}
