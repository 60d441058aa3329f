using PaxtonPlugin.Settings;

namespace PaxtonPlugin.EventReceiving.LiveEvent
{
    /// <summary>
    /// The channel's object filter: with filtering on, an event passes when its user, device, door or
    /// operator is one the channel selected.
    /// </summary>
    internal class LiveEventFilter
    {
        private readonly PaxtonChannelSettings _settings;

        public LiveEventFilter(PaxtonChannelSettings settings)
        {
            _settings = settings;
        }

        public bool IsObjectTypeMatchesGeneralSetting(LiveEventModel liveEvent)
        {
            if (!_settings.IsFilteringByObjects)
            {
                return true;
            }

            return _settings.UserIdList.Contains(liveEvent.UserId) || _settings.DeviceIdList.Contains(liveEvent.DeviceId)
                || _settings.DoorIdList.Contains(liveEvent.DoorId) || _settings.OperatorIdList.Contains(liveEvent.OperatorId);
        }
    }
}
