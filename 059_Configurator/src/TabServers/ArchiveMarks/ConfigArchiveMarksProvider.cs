using System;
using System.Linq;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.Serialization;

namespace Configurator.TabServers.ArchiveMarks
{
    /// <summary>The archive mark categories of the edited config (CommonConfig.ArchiveMarkCategories).</summary>
    internal class ConfigArchiveMarksProvider : IConfigArchiveMarksProvider
    {
        private readonly CommonConfig _commonConfig;

        public ConfigArchiveMarksProvider(CommonConfig commonConfig)
        {
            _commonConfig = commonConfig;
        }

        public SerializableList<ArchiveMarkCategory> ArchiveMarkCategories => _commonConfig.ArchiveMarkCategories;

        public void AddArchiveMark(ArchiveMarkCategory mark)
        {
            ArchiveMarkCategories.Add(mark);
        }

        public void RemoveArchiveMark(Guid archiveMarkCategoryId)
        {
            ArchiveMarkCategories.RemoveAll(mark => mark.Id == archiveMarkCategoryId);
        }

        public ArchiveMarkCategory FindArchiveMark(Guid archiveMarkCategoryId)
        {
            return ArchiveMarkCategories.FirstOrDefault(mark => mark.Id == archiveMarkCategoryId);
        }
    }
}
