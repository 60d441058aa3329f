namespace Gardalor.Server
{
    /// <summary>Where an installation handler registers the types the program creates as services.</summary>
    public class ServerConfig
    {
        private readonly ITypeMapRegistry _registry;

        public ServerConfig(ITypeMapRegistry registry)
        {
            _registry = registry;
        }

        public void Register<T>() where T : class
        {
            _registry.Map<T, T>();
        }
    }
}
