namespace Gardalor.Config
{
    /// <summary>The user that the cloud signs in as for peer-to-peer access.</summary>
    public class CloudUser : User
    {
    }
}
