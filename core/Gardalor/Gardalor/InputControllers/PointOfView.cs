namespace Gardalor.InputControllers
{
    /// <summary>Where an input controller's hat switch points.</summary>
    public enum PointOfView
    {
        Centered,
        Up,
        UpRight,
        Right,
        DownRight,
        Down,
        DownLeft,
        Left,
        UpLeft,
    }
}
