/*
 * Gives each channel's maximum hole size in days, used for the deepness calculation.
 */
using System;

public interface IHoleSizeProvider
{
    double GetArchiveMaxHoleSizeForDeepnessCalculationInDays(Guid channelId);
}
