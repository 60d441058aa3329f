/// <summary>
/// Where a module names the modules it needs.
/// </summary>
public interface IModuleRegistry
{
    void Register<TModule>() where TModule : ModuleBase, new();
}
