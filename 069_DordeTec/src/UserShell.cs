/// <summary>The shell Windows starts for the user: Explorer (Default, or Alternate when set explicitly) or the NVR shell (Login).</summary>
public enum UserShell
{
    Default,
    Alternate,
    Login
}
