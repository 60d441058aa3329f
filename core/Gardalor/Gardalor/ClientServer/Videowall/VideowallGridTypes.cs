namespace Gardalor.ClientServer.Videowall
{
    /// <summary>How a video wall's grid is laid out: fixed, or following the views shown.</summary>
    public enum VideowallGridTypes
    {
        Static,
        Dynamic
    }
}
