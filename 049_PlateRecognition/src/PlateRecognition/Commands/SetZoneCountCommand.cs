/*
 * Serializable command that carries a zone id, a count and a comment; all three are set in the
 * constructor and exposed read-only.
 */
using System;

namespace PlateRecognition.Commands
{
  [ Serializable ]
  [ AlarusSerializable ]
  public class SetZoneCountCommand
  {
    private Guid _zoneId;
    private long _count;
    private string _comment;

    public SetZoneCountCommand( Guid zoneId , long count , string comment )
    {
      _zoneId = zoneId;
      _count = count;
      _comment = comment;
    }

    public Guid ZoneId => _zoneId;
    public long Count => _count;
    public string Comment => _comment;
  }
}
