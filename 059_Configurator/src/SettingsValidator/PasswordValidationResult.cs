/*
 * Two-state password check result with explicit values, where Valid is zero.
 */
namespace Configurator.SettingsValidator
{
    internal enum PasswordValidationResult
    {
        Valid = 0,
        Invalid = 1
    }
}
