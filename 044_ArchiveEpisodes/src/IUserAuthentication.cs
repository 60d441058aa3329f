/// <summary>The client's signed-in user.</summary>
public interface IUserAuthentication
{
    CurrentUserInfo CurrentUser { get; }

    CurrentUserInfo GetCurrentUser();
}
