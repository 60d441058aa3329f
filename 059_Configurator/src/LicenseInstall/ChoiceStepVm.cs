using System;

namespace Configurator.LicenseInstall
{
    /// <summary>
    /// A wizard step that offers two ways on (the first is chosen at the start); Next takes the chosen
    /// one, Back returns to the step before.
    /// </summary>
    internal abstract class ChoiceStepVm : LicenseInstallStepVm
    {
        public event Action FirstChosen;

        public event Action SecondChosen;

        public event Action Back;

        protected ChoiceStepVm(string header, string firstOption, string secondOption, bool canBack)
        {
            Header = header;
            FirstOption = firstOption;
            SecondOption = secondOption;
            IsFirstChosen = true;
            CanNext = true;
            CanBack = canBack;
        }

        public string Header { get; private set; }

        public string FirstOption { get; private set; }

        public string SecondOption { get; private set; }

        public bool IsFirstChosen
        {
            get { return NotifyPropertyGet(() => IsFirstChosen); }
            set { NotifyPropertySet(() => IsFirstChosen, value); }
        }

        public override void Dispose()
        {
            FirstChosen = null;
            SecondChosen = null;
            Back = null;
        }

        public override void GoNext()
        {
            var chosen = IsFirstChosen ? FirstChosen : SecondChosen;
            chosen?.Invoke();
        }

        public override void GoBack()
        {
            Back?.Invoke();
        }
    }

    /// <summary>A soft key (on the server's computer) or a USB key plugged into the server.</summary>
    internal class ChoiceUsbOrSoftKeyVm : ChoiceStepVm
    {
        public ChoiceUsbOrSoftKeyVm()
            : base(Localization.Strings.Configurator.LicenseInstallWindow.ChoiseUsbOrSoftKey,
                Localization.Strings.Configurator.LicenseInstallWindow.SoftKeyChoice,
                Localization.Strings.Configurator.LicenseInstallWindow.UsbKeyChoice, false)
        {
        }
    }

    /// <summary>Activation over the Internet, or offline through request and key files.</summary>
    internal class ChoiceOnlineOrOfflineVm : ChoiceStepVm
    {
        public ChoiceOnlineOrOfflineVm()
            : base(Localization.Strings.Configurator.LicenseInstallWindow.ChoiseOnlineOrOffline,
                Localization.Strings.Configurator.LicenseInstallWindow.OnlineChoice,
                Localization.Strings.Configurator.LicenseInstallWindow.OfflineChoice, true)
        {
        }
    }

    /// <summary>The activation service could not be reached: try again, or activate offline.</summary>
    internal class ChoiceTryOnlineAgainOrOfflineVm : ChoiceStepVm
    {
        public ChoiceTryOnlineAgainOrOfflineVm()
            : base(Localization.Strings.Configurator.LicenseInstallWindow.ActivationServiceUnavailable,
                Localization.Strings.Configurator.LicenseInstallWindow.TryOnlineAgainChoice,
                Localization.Strings.Configurator.LicenseInstallWindow.OfflineChoice, true)
        {
        }
    }

    /// <summary>An offline activation of this server was left half-way: go on with it, or start again.</summary>
    internal class ChoiceContinueOrStartFromBeginningVm : ChoiceStepVm
    {
        public ChoiceContinueOrStartFromBeginningVm()
            : base(Localization.Strings.Configurator.LicenseInstallWindow.OfflineActivationNotFinished,
                Localization.Strings.Configurator.LicenseInstallWindow.ContinueChoice,
                Localization.Strings.Configurator.LicenseInstallWindow.StartFromBeginningChoice, false)
        {
        }
    }

    /// <summary>Activate a new licence with an activation code, or take the licence of a key already activated.</summary>
    internal class ChoiceDefaultOrAlternativeVm : ChoiceStepVm
    {
        public ChoiceDefaultOrAlternativeVm()
            : base(Localization.Strings.Configurator.LicenseInstallWindow.OnlineKeyActivation,
                Localization.Strings.Configurator.LicenseInstallWindow.ActivationCodeChoice,
                Localization.Strings.Configurator.LicenseInstallWindow.ActivatedKeyChoice, true)
        {
        }
    }

    /// <summary>Offline: make the licence request file, or open the key file the activation service sent.</summary>
    internal class SoftKeyOfflineChoiceStepVm : ChoiceStepVm
    {
        public SoftKeyOfflineChoiceStepVm()
            : base(Localization.Strings.Configurator.LicenseInstallWindow.OfflineKeyActivation,
                Localization.Strings.Configurator.LicenseInstallWindow.GenerateC2VChoice,
                Localization.Strings.Configurator.LicenseInstallWindow.OpenKeyFileChoice, true)
        {
        }
    }
}
