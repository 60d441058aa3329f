/*
 * Rejects channel settings whose zones break these limits: 1 to 6 zones, each with a name matching
 * the pattern below and a MaxAllowedCount from 0 to 99. Checking stops at the first broken rule,
 * which throws a RestParsingException; the per-zone messages name the zone Id.
 */
using Gardalor;
using Gardalor.Rest.Exceptions;
using System.Text.RegularExpressions;
using QueueCounter.Common;

public class ChannelSettingsValidator
{
    /// <summary>
    /// Allows 1 to 10 Latin or Cyrillic letters, digits or whitespace: "Zone 1" passes, and
    /// "Zone-1" fails on the hyphen.
    /// </summary>
    private readonly Regex zoneNameRegex = new Regex(@"^[A-Za-zА-Яа-я0-9\s]{1,10}$");

    private const int MIN_NUMBER_OF_ZONES = 1;
    private const int MAX_NUMBER_OF_ZONES = 6;
    private const int MIN_ALLOWED_COUNT  = 0;
    private const int MAX_ALLOWED_COUNT  = 99;

    public void Validate(ChannelSpecificSettings channelSettings)
    {
        int numberOfZones = channelSettings.DetectionZones.Count;
        if (numberOfZones < MIN_NUMBER_OF_ZONES || numberOfZones > MAX_NUMBER_OF_ZONES)
            throw new RestParsingException(string.Format("Zone count must be from {0} to {1}", MIN_NUMBER_OF_ZONES, MAX_NUMBER_OF_ZONES));

        foreach (var detectionZone in channelSettings.DetectionZones)
        {
            if (!zoneNameRegex.IsMatch(detectionZone.Name))
                throw new RestParsingException(string.Format("Zone with Id = {0} has incorrect Name (zone name can contains from 1 to 10 characters, including letters (a-z), numbers (0-9) and whitespaces)", detectionZone.Id));
            // Both bounds are inclusive, so 99 passes and 100 fails.
            if (detectionZone.MaxAllowedCount < MIN_ALLOWED_COUNT || detectionZone.MaxAllowedCount > MAX_ALLOWED_COUNT)
                throw new RestParsingException(string.Format("Zone with Id = {0} has incorrect MaxAllowedCount (doesn't belong range from {1} to {2})", detectionZone.Id, MIN_ALLOWED_COUNT, MAX_ALLOWED_COUNT));
        }
    }
}
