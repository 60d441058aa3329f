namespace Gardalor.GUI.Authentication
{
    /// <summary>Signs the user in to a server (used when a second system is joined to the current one).</summary>
    public interface IAuthenticationService
    {
    }
}
