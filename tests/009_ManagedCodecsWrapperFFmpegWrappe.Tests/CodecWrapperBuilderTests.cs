using System.IO;
using Gardalor;
using Gardalor.Decoders.CodecWrapper;
using Gardalor.Decoders.Decoders.Video.Common;
using Gardalor.RealTimeFrameProviding;
using ManagedCodecsWrapper.FFmpegWrapper;
using Xunit;

/// <summary>The FFmpeg wrapper module as the program's plug-in host loads it from the plug-ins folder.</summary>
public class CodecWrapperBuilderTests
{
    [Fact]
    public void HostBuildsTheModuleAndTheProgramDecodesH264WithTheFactoryItRegistered()
    {
        string folder = Path.Combine(Path.GetTempPath(), "gardalor-plugins-" + System.Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        File.Copy(typeof(CodecWrapperBuilder).Assembly.Location, Path.Combine(folder, "ManagedCodecsWrapper.FFmpegWrapper.dll"));
        var host = new PluginHost(AppLog.Manager, new NewtonsoftJsonConverter());
        host.LoadPlugins(folder);
        PluginManager.GetInstance().Register(host);

        Assert.Equal("H264VideoDecoderFabric", host.InterfaceRealizations[typeof(ICodecWrapperDecoderFabric)].Name);
        ICodecWrapperDecoderFabric fabric = PluginManager.GetInstance().CreateRealization<ICodecWrapperDecoderFabric>();
        IVideoDecoder decoder = fabric.CreateDecoder(McPixelFormats.Rgb24, IppScaleQuality.IQ_BILINEAR, default(Int32Size));
        Assert.Equal(0, decoder.Configure(null));
        var decoded = new DecodedFrame2();
        Assert.Equal(DecodeStatus.Success, decoder.DecodeFrame(Media.Frame(Media.H264Frames()[0]), new DecodeRequest(default(Int32Size), VideoRequiredTypes.Cpu), ref decoded));
        Assert.True(Media.IsBlue(Media.Bgr(decoded.Data, Media.Width * 3, 56, 20)));
        decoder.Release();
        Directory.Delete(folder, true);
    }
}
