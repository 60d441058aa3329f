using System;

namespace Gardalor.Config
{
    /// <summary>How the server saves events (the data context of the server settings editor).</summary>
    [Serializable, GardalorSerializable]
    public class EventsSaveSettings
    {
    }
}
