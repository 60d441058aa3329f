namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// The settings dialog of an event processor, registered by the plug-in's client side with
    /// <see cref="IPluginHost.RegisterEventProcessorConfigurator"/>: shows the stored settings and
    /// returns the settings to store.
    /// </summary>
    public interface IEventProcessorConfigurator
    {
        PluginSettings SetSettings(PluginSettings settings);
    }
}
