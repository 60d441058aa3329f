/*
 * Connects the program's trial protection callbacks to a TrialDelegate given at construction.
 * License and Grdvd are read from resources embedded in this assembly. Expired reports expiry or
 * remaining time to the delegate, and Activation asks it whether to return the fixed serial.
 */
using System;
using System.IO;
using System.Reflection;
using Dalledor.Diagnostics.Logs;

namespace Recar2
{
	internal sealed class ProtectionActivateController : Protection.IProtectionActivateController
	{
		private const String ResourcesRoot = "Recar2.Trial.Resources.";
		private const String ActiveSerial = "TRIAL-SERIAL-PLACEHOLDER";

		private static readonly ILog Log = LogManager.GetCurrentClassLog();

		private readonly TrialDelegate _trialDelegate;
		public Stream License { get { return GetResourceStream("trial.sdk.lic"); } }
		public Stream Grdvd { get { return GetResourceStream("trial.sdk.grdvd"); } }
		public Byte ProductNumber { get { return 104; } }
		public Byte ProductVersion { get { return 0; } }



		public ProtectionActivateController(TrialDelegate trialDelegate)
		{
			Dalledor.Verify.Argument.IsNotNull(trialDelegate, "trialDelegate");
			_trialDelegate = trialDelegate;
		}

		public void Expired(TimeSpan limitTime)
		{
			if (limitTime == TimeSpan.Zero)
			{
				Log.Warn("Trial expired.");
				_trialDelegate(TrialState.Expired, TimeSpan.Zero);
			}
			else
			{
				// Zero limitTime means expiry; otherwise days are logged rounded, e.g. 2.6 days
				// logs "3 days left".
				Log.Debug(String.Format("Trial: {0} days left.", (Int32)Math.Round(limitTime.TotalDays)));
				_trialDelegate(TrialState.Activated, limitTime);
			}
		}

		public Boolean Activation(out String serialNumber, ref String proxyName, ref String proxyPassword)
		{
			// The proxy arguments are never changed, and serialNumber stays empty unless the
			// delegate returns true.
			serialNumber = String.Empty;

			if (_trialDelegate(TrialState.NonActivate, TimeSpan.Zero))
			{
				serialNumber = ActiveSerial;
				return true;
			}

			return false;
		}

		private static Assembly ResourcesAssembly { get { return typeof(ProtectionActivateController).Assembly; } }
		/// <summary>
		/// GetManifestResourceStream returns null when no resource has the prefixed name.
		/// </summary>
		private static Stream GetResourceStream(String resourceName) { return ResourcesAssembly.GetManifestResourceStream(ResourcesRoot + resourceName); }
	}
}
