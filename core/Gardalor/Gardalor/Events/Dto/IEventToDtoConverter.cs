using Gardalor.RealTimeFrameProviding;

namespace Gardalor.Events.Dto
{
    /// <summary>
    /// Turns events of the type a plug-in registered it for (IPluginHost.RegisterEventToDtoConverter)
    /// into their API form; an event of another type throws UnsupportedEventException.
    /// </summary>
    public interface IEventToDtoConverter
    {
        EventDtoBase Convert(RawEvent rawEvent);
    }
}
