namespace Gardalor
{
    /// <summary>
    /// Something whose recording can be controlled (a channel's streams).
    /// </summary>
    public interface IRecordingControl
    {
    }
}
