using Gardalor;

/// <summary>The password a sign-in's credentials give the domain.</summary>
internal static class AuthInfoConverter
{
    public static string GetDomainPassword(AuthInfo authInfo)
    {
        return authInfo.Password;
    }
}
