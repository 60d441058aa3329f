/*
 * Sets up a plugin builder named after its own assembly, whose build step registers
 * H264VideoDecoderFabric with the plugin host as the realization of ICodecWrapperDecoderFabric.
 */
using Gardalor.Core;

namespace ManagedCodecsWrapper.FFmpegWrapper
{
    public class CodecWrapperBuilder : Builder
    {
        /// <summary>
        /// Static so the base constructor call can use it before the instance exists.
        /// </summary>
        private static string GetExportName()
        {
            return System.Reflection.Assembly.GetExecutingAssembly().GetName().Name;
        }

        public CodecWrapperBuilder()
            : base(GetExportName())
        {
        }

        protected override void CustomBuild(IInternalPluginHost pluginHost)
        {
            pluginHost.RegisterInterfaceRealization(typeof(Gardalor.Decoders.CodecWrapper.ICodecWrapperDecoderFabric), typeof(H264VideoDecoderFabric));
        }
    }
}
