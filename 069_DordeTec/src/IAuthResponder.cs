/// <summary>Decides whether the credentials the user gave are accepted.</summary>
public interface IAuthResponder
{
    bool TryAuthorize(ServerConnection credentials);
}
