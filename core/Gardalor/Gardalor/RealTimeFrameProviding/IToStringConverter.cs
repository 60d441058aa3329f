namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// Turns event field values into display text; handed to <see cref="RawEvent.GetDescription"/>.
    /// </summary>
    public interface IToStringConverter
    {
    }
}
