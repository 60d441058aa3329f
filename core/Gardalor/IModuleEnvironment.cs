/// <summary>
/// The host's registration context as the archive player's modules see it.
/// </summary>
public interface IModuleEnvironment
{
}
