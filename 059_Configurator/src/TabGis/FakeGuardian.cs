/*
 * IGuardian that never raises IncomingAlarmEvent; AcceptAlarm and Dispose do nothing.
 */
using System;
using Gardalor.GUI;

namespace Configurator.TabGis
{
    public class FakeGuardian : IGuardian
    {
        public event EventHandler<AlarmInfo> IncomingAlarmEvent;

        public void AcceptAlarm(AlarmInfo alarmInfo)
        {
            return;
        }

        public void Dispose()
        {
            return;
        }
    }
}
