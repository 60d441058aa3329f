using Gardalor;

/// <summary>
/// The password of the administrator a new config starts with: the user "root" with an empty password
/// (its hash), which the configurator asks to change at the first sign-in.
/// </summary>
internal class RootPasswordProvider
{
    public RootPasswordInfo GetRootPasswordInfo()
    {
        return new RootPasswordInfo(MD5Helper.MD5HashWithCheckEmpty(string.Empty));
    }
}
