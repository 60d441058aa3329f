namespace Gardalor
{
    /// <summary>The sign-in mode the user chose; the next sign-in uses it.</summary>
    public static class AuthModeSwitcher
    {
        public static AuthenticationMode UserSelectedMode { get; private set; } = AuthenticationMode.Program;

        public static void SetUserSelectedMode(AuthenticationMode mode)
        {
            UserSelectedMode = mode;
        }
    }
}
