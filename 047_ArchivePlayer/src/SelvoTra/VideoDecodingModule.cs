using Gardalor;

namespace SelvoTra
{
    /// <summary>Decoding: the frame decoding service, the decoded video providers and the frames kept for the viewers.</summary>
    internal class VideoDecodingModule : ModuleBase
    {
        public override void RegisterServices(IServiceRegistrator serviceRegistrator, IModuleEnvironment environment)
        {
            serviceRegistrator.Register<IFrameDecodingService, FrameDecodingService>();
            serviceRegistrator.Register<IDecodedVideoProviderCreator, DecodedVideoProviderCreator>();
            serviceRegistrator.Register<IFrameRepository, FrameRepository>();
        }
    }
}
