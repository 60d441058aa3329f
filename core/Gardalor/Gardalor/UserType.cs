namespace Gardalor
{
    /// <summary>How a user signs in.</summary>
    public enum UserType
    {
        Standard,
        Cloud
    }
}
