/*
 * Base for wizard step view models. CanNext and CanBack are change-notifying flags the view binds
 * to, and both start false. Run, GoNext and GoBack are empty hooks that subclasses override, while
 * every subclass must implement Dispose.
 */
using System;
using GUISDK.Helpers;

namespace Configurator.LicenseInstall
{
    internal abstract class LicenseInstallStepVm : BaseViewModel, IDisposable
    {
        protected LicenseInstallStepVm()
        {
            CanNext = false;
            CanBack = false;
        }

        public bool CanNext
        {
            get => NotifyPropertyGet(() => CanNext);
            set => NotifyPropertySet(() => CanNext, value);
        }

        public bool CanBack
        {
            get => NotifyPropertyGet(() => CanBack);
            set => NotifyPropertySet(() => CanBack, value);
        }

        public abstract void Dispose();

        public virtual void Run()
        {
        }

        public virtual void GoNext()
        {
        }

        public virtual void GoBack()
        {
        }
    }
}
