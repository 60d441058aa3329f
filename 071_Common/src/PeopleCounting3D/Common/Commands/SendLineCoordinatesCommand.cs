using System;

namespace PeopleCounting3D.Common.Commands
{
    /// <summary>
    /// Asks the analyst for the counting line; it answers with LineCoordinatesChangedEvent.
    /// </summary>
    [Serializable, GardalorSerializable]
    public sealed class SendLineCoordinatesCommand
    {
    }
}
