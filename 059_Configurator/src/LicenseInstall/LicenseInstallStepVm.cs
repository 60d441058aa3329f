/*
 * Base for the license install wizard steps. It holds the Next and Back flags that each step turns
 * on as it becomes ready. Both flags start false. Run, GoNext and GoBack do nothing unless a step
 * overrides them, and every step must implement Dispose.
 */
using GUISDK.Helpers;
using System;
using System.Linq.Expressions;

namespace Configurator.LicenseInstall
{
    internal abstract class LicenseInstallStepVm : BaseViewModel, IDisposable
    {
        public bool CanNext
        {
            get
            {
                return NotifyPropertyGet(() => CanNext);
            }

            set
            {
                NotifyPropertySet(() => CanNext, value);
            }
        }

        public bool CanBack
        {
            get
            {
                return NotifyPropertyGet(() => CanBack);
            }

            set
            {
                NotifyPropertySet(() => CanBack, value);
            }
        }

        protected LicenseInstallStepVm()
        {
            CanNext = false;
            CanBack = false;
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
