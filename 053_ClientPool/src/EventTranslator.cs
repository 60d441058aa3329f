using System;
using Gardalor;
using Gardalor.Action_;
using Gardalor.RealTimeFrameProviding;
using ZkBioSecurity;
using ZkBioSecurity.Settings.ChannelSettings;

#pragma warning disable 1591

internal class EventTranslator
{
	public EventTranslator(GenerateEventDelegate generateEventDelegate, EventReceivingSettings eventReceivingSettings)
	{
		_generateEventDelegate = generateEventDelegate;
		_eventReceivingSettings = eventReceivingSettings;
	}

	/// <summary>
	/// Events that fail the monitoring filter are dropped before any parsing, so a bad time or
	/// level on them never throws.
	/// </summary>
	public void HandleRawEvent(RawEventData e)
	{
		if (!ApplyObjectFiltering(e))
			return;

		// Missing text fields become empty strings so consumers never see null.
		string sdp = string.Empty;
		var zkevent = new ZkBioSecurityRawEvent()
		{
			EventId = e.GetEventId(),
			EventTime = ParseTime(e.GetEventTime()),

			Pin = e.GetPin() ?? sdp,
			Name = e.GetUserName() ?? sdp,
			LastName = e.GetUserSurname() ?? sdp,
			DepartmentName = e.GetUserDeptName() ?? sdp,
			AreaName = e.GetUserAreaName() ?? sdp,

			CardNumber = e.GetCardNo() ?? sdp,
			DeviceSn = e.GetDeviceSn() ?? sdp,
			VerifyModeName = e.GetVerifyModeName() ?? sdp,
			EventName = e.GetEventName() ?? sdp,
			EventPointName = e.GetEventPointName() ?? sdp,
			ReaderName = e.GetReaderDescription() ?? sdp,
			AccZone = e.GetAccZone() ?? sdp,
			DeviceName = e.GetDeviceName() ?? sdp,
			LogId = e.GetLogId() ?? sdp,

			EventNumber = e.GetEventType(),
			EventLevel = int.Parse(e.GetEventLevel()),
			DoorName = e.GetDoorName() ?? sdp,
			EventType = e.GetEventType()
		};

		_generateEventDelegate(zkevent, false);
	}

	#region PrivateMethods

	/// <summary>
	/// The raw time is taken as server-local wall clock and converted to UTC, e.g. 12:00 at UTC+3
	/// becomes 09:00 UTC.
	/// </summary>
	private DateTime ParseTime(string str)
	{
		DateTime parse = DateTime.Parse(str);
		DateTime local = DateTime.SpecifyKind(parse, DateTimeKind.Local);
		DateTime utc = local.ToUniversalTime();

		return utc;
	}

	/// <summary>
	/// With filtering on, an event passes if its device, door or reader name matches any monitored
	/// entry; empty lists drop everything.
	/// </summary>
	private bool ApplyObjectFiltering(RawEventData e)
	{
		if (!_eventReceivingSettings.IsObjectFilteringEnabled) return true;
		foreach (var dev in _eventReceivingSettings.DeviceMonitoringList)
		{
			if (dev.Name == e.GetDeviceName()) return true;
		}
		foreach(var door in _eventReceivingSettings.DoorMonitoringList)
		{
			if (door.Name == e.GetDoorName()) return true;
		}
		foreach(var reader in _eventReceivingSettings.ReaderMonitoringList)
		{
			if (reader.Name == e.GetReaderDescription()) return true;
		}
		return false;
	}

	#endregion

	private readonly GenerateEventDelegate _generateEventDelegate;
	private readonly EventReceivingSettings _eventReceivingSettings;
}
