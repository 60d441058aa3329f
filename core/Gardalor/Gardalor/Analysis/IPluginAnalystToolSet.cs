namespace Gardalor.Analysis
{
    /// <summary>
    /// What the server hands to a plug-in's analysts: the configuration and the server's services.
    /// </summary>
    public interface IPluginAnalystToolSet
    {
        IPluginsConfigReader ConfigReader { get; }

        Gardalor.Archiving.IArchiveEventsReader ArchiveEventsReader { get; }

        Gardalor.Services.IImageResizer ImageResizer { get; }

        Gardalor.Services.IImageCreator ImageCreator { get; }
    }
}
