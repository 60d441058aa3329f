/*
 * Downloads the license bytes for a Guardant key through the activation service on a background
 * thread. It then reports the outcome on the calling thread through two callbacks. Success
 * receives the bytes. Failed runs when the request throws, is canceled or returns null. Dispose
 * clears both callbacks, so a download that finishes later notifies nobody.
 */
using System;
using System.Threading.Tasks;
using Gardalor.ClientServer.LicenseInstall;

namespace Configurator.LicenseInstall
{
	internal class GuardantKeyOnlineLicenseReceiverVm : LicenseInstallStepVm
	{
		/// <summary>
		/// Set by the owner before Run. It receives the non-null license bytes on the thread that
		/// called Run.
		/// </summary>
		public Action<byte[]> Success;
		public Action Failed;

		private readonly GuardantKeyInfo _guardantKeyInfo;
		private readonly IActivationServiceProvider _activationServiceProvider;


		public GuardantKeyOnlineLicenseReceiverVm(GuardantKeyInfo guardantKeyInfo, IActivationServiceProvider activationServiceProvider)
		{
			if (guardantKeyInfo == null)
			{
				throw new ArgumentNullException("guardantKeyInfo");
			}

			if (activationServiceProvider == null)
			{
				throw new ArgumentNullException("activationServiceProvider");
			}

			this._guardantKeyInfo = guardantKeyInfo;
			this._activationServiceProvider = activationServiceProvider;
		}


		/// <summary>
		/// Unhooking the callbacks here means a continuation that runs after disposal hits the
		/// null-conditional calls and does nothing.
		/// </summary>
		public override void Dispose()
		{
			this.Success = null;
			this.Failed = null;
		}

		public override void Run()
		{
			base.Run();

			// LongRunning hints that the blocking service call should get its own thread rather
			// than hold a pool thread.
			var getLicenseTask = new Task<byte[]>(this.GetGuardantLicenceKeyAction, TaskCreationOptions.LongRunning);
			// The continuation is attached before Start and bound to the caller's synchronization
			// context, so Run must be called from a thread that has one, such as the UI thread.
			// Otherwise FromCurrentSynchronizationContext throws.
			getLicenseTask.ContinueWith(this.GetGuardantLicenseKeyContinuation, TaskScheduler.FromCurrentSynchronizationContext());
			getLicenseTask.Start(TaskScheduler.Default);
		}


		private byte[] GetGuardantLicenceKeyAction()
		{
			return _activationServiceProvider.GetGuardantKeyLicenseBytes(_guardantKeyInfo);
		}

		private void GetGuardantLicenseKeyContinuation(Task<byte[]> t)
		{
			// The fault and cancel checks run first, so Result is only read on a task that
			// completed. A null payload is treated as a failure, not passed to Success.
			if (t.IsFaulted || t.IsCanceled || (t.Result == null))
			{
				this.Failed?.Invoke();
			}
			else
			{
				this.Success?.Invoke(t.Result);
			}
		}
	}
}
