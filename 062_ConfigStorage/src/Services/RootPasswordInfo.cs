/// <summary>The hash of the password a new config's administrator gets.</summary>
internal class RootPasswordInfo
{
    public RootPasswordInfo(string rootPassHash)
    {
        RootPassHash = rootPassHash;
    }

    public string RootPassHash { get; }
}
