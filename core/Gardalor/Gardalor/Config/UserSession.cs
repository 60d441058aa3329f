namespace Gardalor.Config
{
    /// <summary>The user signed in to the program.</summary>
    public static class UserSession
    {
        public static User CurrentUser { get; set; }
    }
}
