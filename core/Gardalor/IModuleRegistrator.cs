/// <summary>
/// Where a module of the archive player names the modules it needs.
/// </summary>
public interface IModuleRegistrator
{
    void RegisterModule<TModule>() where TModule : ModuleBase, new();
}
