namespace CommonTools
{
    /// <summary>The machine's hardware, handed to the video players with their other dependencies.</summary>
    public class HardwareProvider
    {
    }
}
