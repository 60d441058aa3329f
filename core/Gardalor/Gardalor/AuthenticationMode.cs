namespace Gardalor
{
    /// <summary>How the client signs in: with the program's own form, or through a web sign-in form.</summary>
    public enum AuthenticationMode
    {
        Program,
        /// <summary>The same mode as Program: the user signs in to the program's own server.</summary>
        BrirarelServer = Program,
        Web
    }
}
