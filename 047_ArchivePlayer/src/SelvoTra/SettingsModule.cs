using Gardalor;

namespace SelvoTra
{
    /// <summary>The player's settings and log: the log the video viewers write to.</summary>
    internal class SettingsModule : ModuleBase
    {
        public override void RegisterServices(IServiceRegistrator serviceRegistrator, IModuleEnvironment environment)
        {
            serviceRegistrator.Register<ILogWriter, LogWriter>();
        }
    }
}
