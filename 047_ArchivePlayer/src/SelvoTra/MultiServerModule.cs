using Gardalor.Config;

namespace SelvoTra
{
    /// <summary>The reader of the servers' settings in the common config.</summary>
    internal class MultiServerModule : ModuleBase
    {
        public override void RegisterServices(IServiceRegistrator serviceRegistrator, IModuleEnvironment environment)
        {
            serviceRegistrator.Register<IMultiServerConfigReader, MultiServerConfigReader>();
        }
    }
}
