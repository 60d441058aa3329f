/*
 * Holds the plugin's general connection values and its parking-zone setup as one serializable
 * object. Use the parameterless constructor for serializers, GetDefaultSettings for a fresh
 * default set, or the copy constructor to duplicate an existing set. Three values are kept in
 * private fields marked optional, so data saved before they existed still loads. After loading, a
 * hook makes sure the zone list is never null.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using PlateRecognition.Settings;

namespace AutoVPRSPlugin
{
	[System.Serializable]
	[System.AlarusSerializable]
	public class GeneralSettings
	{
		/// <summary>
		/// Copies each value from the source. The ParkingZones list is assigned by reference, not
		/// copied, so both objects share one list and a change to it shows in both.
		/// </summary>
		public GeneralSettings(GeneralSettings generalSettings)
		{
			IsDedicated = generalSettings.IsDedicated;
			Password = generalSettings.Password;
			User = generalSettings.User;
			Port = generalSettings.Port;
			IpAddress = generalSettings.IpAddress;
			Version = generalSettings.Version;
			OSType = generalSettings.OSType;
			_enableParkingMode = generalSettings.EnableParkingMode;
			_parkingZones = generalSettings.ParkingZones;
		}

		public GeneralSettings()
		{
		}

		/// <summary>
		/// The OS type is stored as a plain int and cast in the OSType property. When older data
		/// lacks the field, it loads as 0, which the getter casts to whatever OSType member has
		/// value 0.
		/// </summary>
		[System.Runtime.Serialization.OptionalField]
		private int _osType;

		[System.Runtime.Serialization.OptionalField]
		private bool _enableParkingMode;

		[System.Runtime.Serialization.OptionalField]
		private List<ParkingZoneSettings> _parkingZones;

		public bool IsDedicated { get; set; }

		public string IpAddress { get; set; }

		public int Port { get; set; }

		public string User { get; set; }

		public string Password { get; set; }

		public string Version { get; set; }

		public OSType OSType 
		{ 
			get => (OSType)_osType;
			set => _osType = (int)value;
		}

		public bool EnableParkingMode 
		{ 
			get => _enableParkingMode;
			set => _enableParkingMode = value;
		}

		public List<ParkingZoneSettings> ParkingZones 
		{
			get => _parkingZones;

			set => _parkingZones = value;
		}

		/// <summary>
		/// Returns a default set with an empty, non-null zone list and an empty Version string, so
		/// callers can add zones without a null check.
		/// </summary>
		public static GeneralSettings GetDefaultSettings()
		{
			return new GeneralSettings()
			{
				IpAddress = "127.0.0.1",
				Port = 3050,
				User = "SYSDBA",
				Password = "masterkey",
				Version = "",
				OSType = OSType.Windows,
				ParkingZones = new List<ParkingZoneSettings>(),
			};
		}

		/// <summary>
		/// Runs after deserialization. It replaces a missing zone list with an empty one, since
		/// older data has no _parkingZones field.
		/// </summary>
		[OnDeserialized]
		void OnDeserializedMethod(StreamingContext context)
		{
			if (_parkingZones is null)
			{
				_parkingZones = new List<ParkingZoneSettings>();
			}
		}
	}
}
