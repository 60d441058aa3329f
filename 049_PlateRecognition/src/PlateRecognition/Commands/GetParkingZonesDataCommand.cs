/*
 * Serializable command carrying zone ids; the list is stored as passed, not copied, so later
 * changes to it show through.
 */
using System;
using System.Collections.Generic;

namespace PlateRecognition.Commands
{
  [ Serializable ]
  [ AlarusSerializable ]
  public class GetParkingZonesDataCommand
  {
    private IReadOnlyList< Guid > _zoneIds;

    public GetParkingZonesDataCommand( IReadOnlyList< Guid > zoneIds )
    {
      _zoneIds = zoneIds;
    }

    public IReadOnlyList< Guid > ZoneIds => _zoneIds;
  }
}
