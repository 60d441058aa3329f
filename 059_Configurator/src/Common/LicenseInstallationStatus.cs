/*
 * Outcome of a license installation attempt: succeeded, failed or cancelled.
 */
namespace Configurator.Common
{
    enum LicenseInstallationStatus
    {
        Succeeded = 0,
        Failed = 1,
        Cancelled = 2
    }
}
