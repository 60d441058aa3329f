namespace Gardalor
{
    /// <summary>How a user signs in.</summary>
    public enum UserType
    {
        Standard,
        Cloud,
        /// <summary>A program on the server's machine that signs in on the user's behalf (the standalone shell's launches).</summary>
        program,
        DordeTec,
        ExternalUser
    }
}
