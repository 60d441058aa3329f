using System;

namespace Gardalor.Events.Dto
{
    /// <summary>
    /// The base of the events as the web socket API's clients read them.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class EventDtoBase
    {
    }
}
