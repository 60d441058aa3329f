/*
 * Checks whether the activation service answers and reports the outcome as one of two events. Run
 * starts the ping on a long-running background task, and a continuation scheduled on the
 * synchronization context current at Run time raises ActivationServiceAvailable or
 * ActivationServiceUnavailable.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;

namespace Configurator.LicenseInstall
{
	internal class ActivationTypeSelectorVm : LicenseInstallStepVm
	{
		private readonly IActivationServiceProvider _activationServiceProvider;

		public event Action ActivationServiceAvailable;

		public event Action ActivationServiceUnavailable;

		public ActivationTypeSelectorVm(IActivationServiceProvider activationServiceProvider)
		{
			if (activationServiceProvider == null)
			{
				throw new ArgumentNullException("activationServiceProvider");
			}
			_activationServiceProvider = activationServiceProvider;
		}

		public override void Dispose()
		{
			// A continuation that completes after Dispose finds null handlers and raises nothing.
			ActivationServiceAvailable = null;
			ActivationServiceUnavailable = null;
		}

		public override void Run()
		{
			base.Run();
			PingActivationServiceAsync();
		}

		private void PingActivationServiceAsync()
		{
            Task<bool> task = new Task<bool>(PingActivationServiceAction, TaskCreationOptions.LongRunning);
			// The continuation is attached before Start; FromCurrentSynchronizationContext throws
			// when the calling thread has no synchronization context, so Run needs one.
			task.ContinueWith(PingActivationServiceContinuation, TaskScheduler.FromCurrentSynchronizationContext());
			task.Start(TaskScheduler.Default);
		}

		private bool PingActivationServiceAction()
		{
			Stopwatch stopwatch = Stopwatch.StartNew();
			bool flag = false;
			bool result;
			try
			{
				flag = _activationServiceProvider.PingActivationService();
			result=flag;
			return result;
			}
			finally
			{
				// A failed or throwing ping that returned in under 1500 ms waits a further full
				// 1500 ms; for example, a 200 ms failure reports after about 1700 ms.
				if (!flag && stopwatch.ElapsedMilliseconds < 1500)
				{
					Thread.Sleep(1500);
				}
			}
		}

		private void PingActivationServiceContinuation(Task<bool> task)
		{
			// Faults and cancellations are tested before Result, which would throw for them; all
			// three cases raise the unavailable event.
			if (task.IsFaulted || task.IsCanceled || !task.Result)
			{
				Action activationServiceUnavailable = ActivationServiceUnavailable;
				if (activationServiceUnavailable != null)
				{
					activationServiceUnavailable();
				}
			}
			else
			{
				Action activationServiceAvailable = ActivationServiceAvailable;
				if (activationServiceAvailable != null)
				{
					activationServiceAvailable();
				}
			}
		}
	}
}
