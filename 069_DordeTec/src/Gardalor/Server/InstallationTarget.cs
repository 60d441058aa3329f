namespace Gardalor.Server
{
    /// <summary>Where an installation handler names the installation the program is: the component and its installation type.</summary>
    public class InstallationTarget
    {
        private readonly ITypeMapRegistry _registry;

        public InstallationTarget(ITypeMapRegistry registry)
        {
            _registry = registry;
        }

        public void AddComponent<TComponent>(IInstallationConfig option) where TComponent : InstallationComponent, new()
        {
            var component = new TComponent { Config = option };
            _registry.RegisterInstance<InstallationComponent>(component);
            _registry.RegisterInstance(option);
        }
    }
}
