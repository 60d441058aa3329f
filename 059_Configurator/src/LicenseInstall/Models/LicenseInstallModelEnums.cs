/*
 * Key activation error codes, with NoError at 0, and the two C2V kinds, host or key.
 */
namespace Configurator.LicenseInstall.Models
{
    enum ActivationKeyError
    {
        NoError = 0,
        IncorrectKeyType = 1,
        UnknownError = 2,
        IncorrectProductType = 3,
        IncompatibleModules = 4,
        IncompatibleKeyForServer = 5
    }

    enum C2VType
    {
        Host = 0,
        Key = 1
    }
}
