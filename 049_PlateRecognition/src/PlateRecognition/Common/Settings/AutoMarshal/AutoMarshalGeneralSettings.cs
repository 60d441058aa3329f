/*
 * Serializable general settings with a factory for local defaults and a deserialization hook that
 * keeps ParkingZones non-null.
 */
using System;
using System.Collections.Generic;
using AutoVPRSPlugin;

namespace PlateRecognition.Common.Settings.AutoMarshal
{
  [Serializable]
  [AlarusSerializable ]
  public class AutoMarshalGeneralSettings : GeneralSettings
  {
    private Dictionary< string, List< string > > _checkedCountries;
    /// <summary>
    /// Protected, so instances come from GetDefaultSettings or a subclass.
    /// </summary>
    protected AutoMarshalGeneralSettings()
    { }

    public static AutoMarshalGeneralSettings GetDefaultSettings()
    {
      return new AutoMarshalGeneralSettings
      {
          IpAddress = "127.0.0.1"
        , Port = 3050
        , User = "SYSDBA"
        , Password = "masterkey"
        , Version = ""
        , OSType = PlateRecognition.Settings.OSType.Windows
        , ParkingZones = new List< PlateRecognition.Settings.ParkingZoneSettings >()
       };
    }

    [ System.Runtime.Serialization.OnDeserialized ]
    void OnDeserializedMethod( System.Runtime.Serialization.StreamingContext context )
    {
      // Data saved without parking zones gives an empty list rather than null, so callers can
      // enumerate it directly.
      if ( null == ParkingZones )
      {
        ParkingZones = new List< PlateRecognition.Settings.ParkingZoneSettings >();
      }
    }
  }
}
