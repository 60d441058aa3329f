/*
 * Checks the device type picked in the connection combo box. A null item or no type picked is an
 * error, a recorder gives a status-level notice that recorder mode is on, and any other type
 * succeeds.
 */
using Configurator.TabCameras.TabConnection;
using GUISDK;
using GUISDK.Validators;
using Localization;

namespace Configurator.SettingsValidator.Connection
{
    internal class DeviceTypeValidator : ObjectValidator<ComboboxDeviceItem>
    {
        protected override ValidationResult GetValidationResult()
        {
            if (ObjectToValidate == null || 
                ObjectToValidate.ItemType == DeviceItemType.None)
            {
                return new ValidationResult(ValidationStatus.Error, Strings.Configurator.ChannelSettingsEditor.TypeNotSelected);
            }

            if (ObjectToValidate.ItemType == DeviceItemType.Recorder)
            {
                return new ValidationResult(ValidationStatus.Status, Strings.Configurator.ChannelSettingsEditor.DeviceRecorderModeIsOn);
            }

            return new ValidationResult(ValidationStatus.Success, string.Empty);
        }
    }
}
