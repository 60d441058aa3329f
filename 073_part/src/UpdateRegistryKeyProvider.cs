/*
 * Exposes a fixed registry key path, relative to a hive, through RegistryKeyProviderBase.
 */
using Gardalor;

public class UpdateRegistryKeyProvider : RegistryKeyProviderBase, IService
{
    public string RegistryKeyPath
    {
        get { return "SOFTWARE\\Brirarel\\BrirarelClientUpdate"; }
    }
}
