/*
 * Wizard step view model where the user enters a license key activation code. Each assignment to
 * ActivationCode removes whitespace and invisible characters, then parses the result as a GUID to
 * update the error flag and CanNext. GoNext checks the code again and passes the parsed GUID to
 * the Success delegate, and GoBack calls Back. The owner assigns both delegates, and Dispose
 * clears them. The switch command only raises SwitchedToLicenseKeysSelector.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Gardalor.ClientServer.LicenseInstall;
using Gardalor.GUI;
using GUISDK.Helpers;

namespace Configurator.LicenseInstall
{
    internal class HaspKeyActivationCodeEntererVm : LicenseInstallStepVm
    {
        public HaspKeyActivationCodeEntererVm(Guid activationCode, LicenseKeyTypes haspKeyType, bool isSwitchToLicenseKeysSelectorEnabled)
        {
            CanBack = true;
            // An empty GUID leaves the text unset, so CanNext stays false as the base constructor
            // left it.
            if (activationCode != Guid.Empty)
                ActivationCode = activationCode.ToString();
            LicenseKeyType = haspKeyType;
            IsSwitchToLicenseKeysSelectorEnabled = isSwitchToLicenseKeysSelectorEnabled;
            SwitchedToLicenseKeysSelectorCommand = new RelayCommand(o => SwitchedToLicenseKeysSelector?.Invoke());
        }

        public string ActivationCode
        {
            get => NotifyPropertyGet(() => ActivationCode);
            set
            {
                var activationCode = GetTrimmedString(value);
                NotifyPropertySet(() => ActivationCode, activationCode);
                // The error flag is raised only for non-empty text that fails to parse or parses
                // to the empty GUID, so a blank box shows no error.
                IsIncorrectCorrectGuidEntered = !string.IsNullOrEmpty(activationCode) && !TryGetValidActivationCode().HasValue;
                // For example, a pasted code with surrounding spaces and a trailing newline is
                // stored without them, parses, and enables Next.
                CanNext = TryGetValidActivationCode().HasValue;
            }
        }

        public bool IsSwitchToLicenseKeysSelectorEnabled
        {
            get => NotifyPropertyGet(() => IsSwitchToLicenseKeysSelectorEnabled);
            private set => NotifyPropertySet(() => IsSwitchToLicenseKeysSelectorEnabled, value);
        }

        public bool IsIncorrectCorrectGuidEntered
        {
            get => NotifyPropertyGet(() => IsIncorrectCorrectGuidEntered);
            set => NotifyPropertySet(() => IsIncorrectCorrectGuidEntered, value);
        }

        public LicenseKeyTypes LicenseKeyType
        {
            get => NotifyPropertyGet(() => LicenseKeyType);
            private set => NotifyPropertySet(() => LicenseKeyType, value);
        }

        public ICommand SwitchedToLicenseKeysSelectorCommand { get; }

        public event Action SwitchedToLicenseKeysSelector;

        /// <summary>
        /// Clearing the delegates drops references to the owner's handlers; the
        /// SwitchedToLicenseKeysSelector event is not cleared here.
        /// </summary>
        public override void Dispose()
        {
            Success = null;
            Back = null;
        }

        /// <summary>
        /// Validates again rather than relying on CanNext, so a direct call with bad text does
        /// nothing.
        /// </summary>
        public override void GoNext()
        {
            var validActivationCode = TryGetValidActivationCode();
            if (!validActivationCode.HasValue)
                return;
            Success?.Invoke(validActivationCode.Value);
        }

        public override void GoBack() => Back?.Invoke();

        private string GetTrimmedString(string text)
        {
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            // Drops whitespace anywhere in the text, not just at the ends, along with zero-width
            // space and byte order mark characters.
            return new string(text.Where(IsPrintableCharacter).ToArray());
        }

        private bool IsPrintableCharacter(char c)
        {
            return !char.IsWhiteSpace(c) && c != '\u200b' && c != '\ufeff';
        }

        /// <summary>
        /// Reads the already filtered text and returns null for empty, unparsable or empty-GUID
        /// input, so callers treat all three cases alike.
        /// </summary>
        private Guid? TryGetValidActivationCode()
        {
            var activationCodeStr = ActivationCode;
            if (string.IsNullOrEmpty(activationCodeStr))
                return null;
            if (!Guid.TryParse(activationCodeStr, out var guid))
                return null;
            if (guid == Guid.Empty)
                return null;
            return guid;
        }

        public Action<Guid> Success;
        public Action Back;
    }
}
