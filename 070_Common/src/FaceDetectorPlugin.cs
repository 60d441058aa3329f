/*
 * Registers a face detection plugin: Initialize registers the face-detected event type with the
 * host, then hands the host to PluginHostBootstrap to store its factory.
 */
using Gardalor;
using Localization;
using System;
using System.Runtime.InteropServices;

[Guid("A8961185-C0D5-4C74-BCF3-0596E4F3DAEF")]
internal sealed class FaceDetectorPlugin : IPlugin
{
    /// <summary>
    /// Same GUID as the class attribute.
    /// </summary>
    public Guid Id => new Guid("A8961185-C0D5-4C74-BCF3-0596E4F3DAEF");


    public string Name => Strings.Configurator.ChannelTab.FaceDetector;

    public string Vendor => "Example Vision Ltd.";

    public void Initialize(IPluginHost host)
    {
        host.RegisterExternalEvent(typeof(Gardalor.RealTimeFrameProviding.FaceDetectedEvent));
        PluginHostBootstrap.ConfigureHostFactory(host);
    }
}
