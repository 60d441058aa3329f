/// <summary>
/// Exposes info as display text, and what the shell's windows read of the local server's state.
/// </summary>
public interface IInfo
{
    string GetText();

    /// <summary>The port the server's requests go to (8080 before the first answer).</summary>
    int ServerPort { get; }

    /// <summary>The server answered at least once.</summary>
    bool IsRetriveInformationCompelte { get; }

    bool IsServerRunning { get; }

    /// <summary>The server's licence is in force.</summary>
    bool IsLicenceInstalled { get; }

    /// <summary>The server runs a new system's config (no name given yet): closing needs no sign-in.</summary>
    bool NewServerMode { get; }

    /// <summary>Shutting the machine down from the NVR asks for a user with the right to.</summary>
    bool RequiresAuthentication { get; }

    string ErrorCodeDescription { get; }

    string StatusMessage { get; }

    string GetStatusDescription();
}
