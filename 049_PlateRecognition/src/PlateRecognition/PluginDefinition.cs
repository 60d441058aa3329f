using System;
using System.Runtime.InteropServices;
using Gardalor;
using AutoVPRSPlugin;
using PlateRecognition.Common;
using PlateRecognition.Events;

namespace PlateRecognition
{
	// This class implements IPlugin, an interface defined by Alarus


	// This class applies a custom GUID that identifies this plugin.
	[GuidAttribute("AC0F04F7-218C-420A-A777-F45BAD8506A8")]
	class PluginDefinition : IPlugin
	{

		// This read-only property gets a unique ID for this plugin.
		public Guid Id
		{
			// This value must match the GuidAttribute on the class; change both together.
			get
			{
				// Return the constant that also appears in the Set-up Guid attribute.
				return new Guid("AC0F04F7-218C-420A-A777-F45BAD8506A8");
			}
		}

		// This read-only property returns the name of this plugin.
		public string Name
		{
			get
			{
				return "PlateRecognition.Common";
			}
		}

		// This read-only property returns the name of the developer of this plugin.
		public string Manufacturer
		{
			get
			{
				return "Example Vision Systems";
			}
		}

		// Это метод, вызываемый при подключении плагина (с параметрами)
		public void Initialize(IPluginHost host)
		{
			PlateRecognitionCommon.Logger = host.GetLogManager().GetLogger("AutoVPRS");
			PlateRecognitionCommon.ReplicationLogger = host.GetLogManager().GetLogger("PlateDbReplication");
			PlateRecognitionCommon.AppInfo = host.GetAppInfo();
			LocalizationManager.LocManager = host.GetLocalizationManager();

			host.RegisterExternalEvent(typeof(PlateRecognizedEvent));
			host.RegisterExternalEvent(typeof(CmdUpBarrierEvent));
			host.RegisterExternalEvent(typeof(CmdDownBarrierEvent));

			host.RegisterExternalEvent(typeof(ParkingZoneCountChangedEvent));
			host.RegisterExternalEvent(typeof(ParkingZoneStatusUpdatedEvent));
			host.RegisterExternalEvent(typeof(ParkingZoneCapacityEvent));
			host.RegisterExternalEvent(typeof(ZoneCountUpdatedVisualizationEvent));

			host.RegisterAnalyst(typeof(VitAnalyst));
			host.RegisterAnalyst(typeof(AutoMarshalAnalyst));
		}
	}
}
