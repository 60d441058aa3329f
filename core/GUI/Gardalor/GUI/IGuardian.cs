using System;

namespace Gardalor.GUI
{
    /// <summary>The source of the alarms a screen shows; the screen accepts each alarm it has shown.</summary>
    public interface IGuardian : IDisposable
    {
        event EventHandler<AlarmInfo> IncomingAlarmEvent;

        void AcceptAlarm(AlarmInfo alarmInfo);
    }
}
