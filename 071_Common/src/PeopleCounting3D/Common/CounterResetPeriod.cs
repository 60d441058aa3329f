using System;

namespace PeopleCounting3D.Common
{
    [Serializable, GardalorSerializable]
    public sealed class CounterResetPeriod
    {
        public CounterResetPeriod(CounterResetPeriodType rpType)
        {
            RpType = rpType;
        }

        public CounterResetPeriodType RpType { get; }

        /// <summary>
        /// Zero for Once, which resets a single time.
        /// </summary>
        public TimeSpan Period
        {
            get
            {
                switch (RpType)
                {
                    case CounterResetPeriodType.Hourly:
                        return TimeSpan.FromHours(1);
                    case CounterResetPeriodType.Daily:
                        return TimeSpan.FromDays(1);
                    case CounterResetPeriodType.Weekly:
                        return TimeSpan.FromDays(7);
                    default:
                        return TimeSpan.Zero;
                }
            }
        }
    }
}
