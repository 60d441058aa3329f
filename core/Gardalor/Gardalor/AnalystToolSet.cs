using Gardalor.Analysis;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.Services;

namespace Gardalor
{
    /// <summary>
    /// What the program hands its video analysts: the plug-ins' view of the common config, the archive's
    /// events and the image services.
    /// </summary>
    public class AnalystToolSet : IPluginAnalystToolSet
    {
        public AnalystToolSet(ICommonConfigReader commonConfigReader, IArchiveEventsReader archiveEventsReader,
            Gardalor.Services.IImageResizer imageResizer, IImageCreator imageCreator)
        {
            ConfigReader = new PluginsConfigReader(commonConfigReader);
            ArchiveEventsReader = archiveEventsReader;
            ImageResizer = imageResizer;
            ImageCreator = imageCreator;
        }

        public IPluginsConfigReader ConfigReader { get; }

        public IArchiveEventsReader ArchiveEventsReader { get; }

        public Gardalor.Services.IImageResizer ImageResizer { get; }

        public IImageCreator ImageCreator { get; }
    }
}
