/*
 * Checks on a background thread whether a HASP key needs an upgrade and, if so, applies it. It
 * first fetches the key's C2V data from the server provider, then passes those bytes to the
 * activation service. The outcome is raised on the calling thread as SuccessUpgraded or
 * UpgrageFailed. A key that needs no upgrade also ends in SuccessUpgraded, because the work
 * returns normally. Dispose detaches both events.
 */
using System;
using System.Threading.Tasks;
using Configurator.LicenseInstall.Models;

namespace Configurator.LicenseInstall
{
	internal class HaspKeyOnlineUpgradeLicenseVm : LicenseInstallStepVm
	{
		private readonly HaspKeyInfo _haspKeyInfo;

		private readonly IServerLicenseKeysInfoProvider _serverLicenseKeysInfoProvider;

		private readonly IActivationServiceProvider _activationServiceProvider;


		public HaspKeyOnlineUpgradeLicenseVm(
			HaspKeyInfo haspKeyInfo,
			IServerLicenseKeysInfoProvider serverLicenseKeysInfoProvider,
			IActivationServiceProvider activationServiceProvider
			)
		{
			if (haspKeyInfo == null)
			{
				throw new ArgumentNullException("haspKeyInfo");
			}

			if (serverLicenseKeysInfoProvider == null)
			{
				throw new ArgumentNullException("serverLicenseKeysInfoProvider");
			}

			if (activationServiceProvider == null)
			{
				throw new ArgumentNullException("activationServiceProvider");
			}

			this._haspKeyInfo = haspKeyInfo;

			this._serverLicenseKeysInfoProvider = serverLicenseKeysInfoProvider;

			this._activationServiceProvider = activationServiceProvider;
		}


		public override void Dispose()
		{
			this.SuccessUpgraded = null;
			this.UpgrageFailed = null;
		}


		public event Action SuccessUpgraded;
		public event Action UpgrageFailed;


		public override void Run()
		{
			base.Run();

			// The task is created unstarted so its continuation can be attached before any work
			// runs.
			var taskMain = new Task(this.UpgrageHaspKeyIfNeed, TaskCreationOptions.LongRunning);
			// Continuation events fire on the synchronization context of the thread calling Run.
			// That thread must have one, or FromCurrentSynchronizationContext throws.
			taskMain.ContinueWith(this.UpgrageHaspKeyIfNeedContinuation, TaskScheduler.FromCurrentSynchronizationContext());
			taskMain.Start(TaskScheduler.Default);
		}


		private void UpgrageHaspKeyIfNeed()
		{
			bool upgrageNeeded = this._activationServiceProvider.DetermineIsNeedToUpgradeKey(this._haspKeyInfo);

			// Returning early completes the task without fault, which the continuation reports as
			// success.
			if (!upgrageNeeded)
			{
				return;
			}

			HaspKeyC2V haspKeyC2V = this._serverLicenseKeysInfoProvider.GetHaspKeyC2V(this._haspKeyInfo);

			// Any exception from the C2V fetch or the upgrade faults the task and leads to
			// UpgrageFailed.
			this._activationServiceProvider.UpgradeHaspKey(this._haspKeyInfo, haspKeyC2V.C2VBytes);
		}

		private void UpgrageHaspKeyIfNeedContinuation(Task t)
		{
			// Only the task's state decides the event; no result is returned to inspect.
			if (t.IsFaulted || t.IsCanceled)
			{
				this.UpgrageFailed?.Invoke();
			}
			else
			{
				this.SuccessUpgraded?.Invoke();
			}
		}
	}
}
