namespace Gardalor.GUI
{
    /// <summary>Registers the program's GUI services: the plug-ins' GUI factory and the render service.</summary>
    public class GuiModule : ModuleBase
    {
        public override void RegisterTypeMappings(ITypeMapRegistry registry, IRegistrationContext context)
        {
            registry.Map<ISdkGuiFabric, SdkGuiFabric>();
            registry.Map<IGlobalRenderService, GlobalRenderService>();
        }
    }
}
