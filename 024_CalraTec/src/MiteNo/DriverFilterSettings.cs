/*
 * Serializable driver filter: an allow-all flag plus the allowed device GUIDs. Fields missing from
 * older data stay unset after deserialization, so a null flag reads as true and a null list
 * becomes empty.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace MiteNo
{
	[Serializable]
	[GardalorSerializable]
	class DriverFilterSettings
	{
		[OptionalField]
		private bool? _allowAllDevices = true;

		public bool AllowAllDevices
		{
			get => _allowAllDevices ?? true;
			set => _allowAllDevices = value;
		}

		[OptionalField]
		private List<Guid> _allowedDevices = new List<Guid>();
		public List<Guid> AllowedDevices => _allowedDevices;

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			if (_allowedDevices == null)
				_allowedDevices = new List<Guid>();
		}
	}
}
