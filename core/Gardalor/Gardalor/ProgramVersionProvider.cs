namespace Gardalor
{
    /// <summary>The name a program's window shows: the program, its version and the edition of the system.</summary>
    public static class ProgramVersionProvider
    {
        public static string GetProgramName(Config.ProductEditions productEdition, string programName, string version)
        {
            return string.Format("{0} {1} ({2})", programName, version, productEdition);
        }
    }
}
