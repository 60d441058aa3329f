/*
 * Turns access-event records into raw plugin events. HandleRawEvent drops records rejected by the
 * channel's monitoring lists, then copies the fields into a ZkBioSecurityRawEvent, replacing null
 * strings with empty ones, converting the time to UTC and parsing the level as an integer, which
 * throws on non-numeric text. It then passes the event to the delegate given at construction.
 */
using System;
using Gardalor;
using Gardalor.Action_;
using Gardalor.RealTimeFrameProviding;
using ZkBioSecurity;
using ZkBioSecurity.Common;
using ZkBioSecurity.Settings.ChannelSettings;

#pragma warning disable 1591

internal class EventTranslator
{
	public EventTranslator(GenerateEventDelegate generateEventDelegate, EventReceivingSettings eventReceivingSettings)
	{
		_generateEventDelegate = generateEventDelegate;
		_eventReceivingSettings = eventReceivingSettings;
	}

	public void HandleRawEvent(AccessEventRecord e)
	{
		if (!ApplyObjectFiltering(e))
			return;

		string sdp = string.Empty;
		var zkevent = new ZkBioSecurityRawEvent()
		{
			EventId = e.Id,
			EventTime = ParseTime(e.EventTime),

			Pin = e.PinCode ?? sdp,
			Name = e.Name ?? sdp,
			LastName = e.LastName ?? sdp,
			DepartmentName = e.DepartmentName ?? sdp,
			AreaName = e.AreaName ?? sdp,

			CardNumber = e.CardNumber ?? sdp,
			DeviceSn = e.DeviceSerialNumber ?? sdp,
			VerifyModeName = e.VerifyMode ?? sdp,
			EventName = e.EventName ?? sdp,
			EventPointName = e.EventPointName ?? sdp,
			ReaderName = e.ReaderName ?? sdp,
			AccZone = e.AccessZone ?? sdp,
			DeviceName = e.DeviceName ?? sdp,
			LogId = e.LogId ?? sdp,

			EventNumber = e.EventNumber,
			EventLevel = int.Parse(e.EventLevel),
			DoorName = e.DoorName ?? sdp,
			EventType = e.EventNumber
		};

		_generateEventDelegate(zkevent, false);
	}

	#region PrivateMethods

	/// <summary>
	/// The parsed time is marked as this machine's local time and converted to UTC; an unparseable
	/// string throws out of HandleRawEvent.
	/// </summary>
	private DateTime ParseTime(string str)
	{
		DateTime parse = DateTime.Parse(str);
		DateTime local = DateTime.SpecifyKind(parse, DateTimeKind.Local);
		return local.ToUniversalTime();
	}

	/// <summary>
	/// Passes everything when filtering is off. Otherwise a record passes on an exact,
	/// case-sensitive match of its device, door or reader name. With no match, or all three lists
	/// empty, it is dropped.
	/// </summary>
	private bool ApplyObjectFiltering(AccessEventRecord e)
	{
		if (!_eventReceivingSettings.IsObjectFilteringEnabled) return true;
		foreach (var dev in _eventReceivingSettings.DeviceMonitoringList)
		{
			if (dev.Name == e.DeviceName) return true;
		}
		foreach(var door in _eventReceivingSettings.DoorMonitoringList)
		{
			if (door.Name == e.DoorName) return true;
		}
		foreach(var reader in _eventReceivingSettings.ReaderMonitoringList)
		{
			if (reader.Name == e.ReaderName) return true;
		}
		return false;
	}

	#endregion

	private readonly GenerateEventDelegate _generateEventDelegate;
	private readonly EventReceivingSettings _eventReceivingSettings;
}
