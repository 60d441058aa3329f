namespace Gardalor.InputControllers
{
    /// <summary>An input controller's axes: pan (X), tilt (Y) and zoom (Z).</summary>
    public enum InputControllerAxis
    {
        X,
        Y,
        Z,
    }
}
