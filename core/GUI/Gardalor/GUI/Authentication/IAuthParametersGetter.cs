namespace Gardalor.GUI.Authentication
{
    /// <summary>The window that asks for a sign-in: it says whether the entered credentials may sign in.</summary>
    public interface IAuthParametersGetter
    {
        bool TryAuthorize(ServerCredentials credentials);
    }
}
