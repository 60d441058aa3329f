/// <summary>
/// The registry location an edition's update check reads; each edition maps it to its own provider.
/// </summary>
public abstract class RegistryKeyProviderBase
{
}
