namespace Gardalor
{
    /// <summary>Names of the program's processes.</summary>
    public static class AppConstants
    {
        public const string ClientProcessName = "Client";

        public const string StandaloneProcessName = "DordeTec";
    }
}
