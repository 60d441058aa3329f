using System;
using System.Runtime.InteropServices;
using Gardalor.RealTimeFrameProviding;

namespace InteractiveSearch.Common.Events.StatusEvents
{
	/// <summary>
	/// Событие - отсутствует свой сервис
	/// </summary>
	[Serializable, GardalorSerializable, DistributeEventOnArchiveServer(true, false)]
	[Guid("1F0AC34D-CE04-4F75-AC1F-0ED6DB011EF8")]
	public sealed class ModuleNotInstalledEvent : StatusEvent
	{
	}
}
