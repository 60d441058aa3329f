using System;

namespace Configurator.LicenseInstall
{
    /// <summary>The wizard's last step: Next closes it.</summary>
    internal abstract class FinishedStepVm : LicenseInstallStepVm
    {
        public event Action Closed;

        protected FinishedStepVm()
        {
            CanNext = true;
        }

        public override void Dispose()
        {
            Closed = null;
        }

        public override void GoNext()
        {
            Closed?.Invoke();
        }
    }

    /// <summary>The licence is installed on the server.</summary>
    internal class SuccessFinishedVm : FinishedStepVm
    {
    }

    /// <summary>The wizard stopped on an error; its description tells the user which.</summary>
    internal class ErrorOccuredVm : FinishedStepVm
    {
        public ErrorOccuredVm(LicenseInstallErrors licenseInstallError)
        {
            LicenseInstallError = licenseInstallError;
        }

        public LicenseInstallErrors LicenseInstallError { get; private set; }
    }
}
