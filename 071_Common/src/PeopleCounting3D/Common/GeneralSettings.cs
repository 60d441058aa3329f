using System;

namespace PeopleCounting3D.Common
{
    /// <summary>
    /// The scheduled reset of the counts shown to viewers: from ZeroCountingTime (UTC) on, every
    /// ResetPeriod, while UseReset is set.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class GeneralSettings
    {
        public GeneralSettings(DateTime zeroCountingTime, CounterResetPeriod resetPeriod, bool useReset)
        {
            ZeroCountingTime = zeroCountingTime;
            ResetPeriod = resetPeriod;
            UseReset = useReset;
        }

        public GeneralSettings(GeneralSettings settings)
            : this(settings.ZeroCountingTime, settings.ResetPeriod, settings.UseReset)
        {
        }

        public DateTime ZeroCountingTime { get; }

        public CounterResetPeriod ResetPeriod { get; }

        public bool UseReset { get; }

        /// <summary>
        /// No reset; the schedule, once switched on, starts at today's midnight (UTC) and repeats daily.
        /// </summary>
        public static GeneralSettings GetDefaultSettings()
        {
            return new GeneralSettings(DateTime.UtcNow.Date, new CounterResetPeriod(CounterResetPeriodType.Daily), false);
        }
    }
}
