/// <summary>The names of the product's processes.</summary>
public static class ProcessNames
{
    public const string Client = "Client";

    public const string Guardian = "Guardian";

    /// <summary>The shell itself, set as the user's shell in NVR mode.</summary>
    public const string NvrShellProcess = "DordeTec";
}
