/*
 * Supplies ArchiveConfig's max hole size for deepness calculation, in days; the channel id is
 * ignored, so every channel gets the same configured value.
 */
namespace SelvoTra
{
    using System;
    using Gardalor.Archiving;
    using Gardalor.Config;

    internal class ArchivePlayerMaxHoleResolver : IArchiveMaxHoleSizeResolver
    {
        private readonly ArchiveConfig _archiveConfig;

        public ArchivePlayerMaxHoleResolver(ArchiveConfig archiveConfig)
        {
            _archiveConfig = archiveConfig;
        }

        public double GetArchiveMaxHoleSizeForDeepnessCalculationInDays(Guid channelId)
        {
            return _archiveConfig.ArchiveMaxHoleSizeForDeepnessCalculationInDays;
        }
    }
}
