namespace Gardalor.Config.Logging
{
    /// <summary>The states a program's start records for its smoke test (see LogSource).</summary>
    public static class VersionParameter
    {
        public static class Configurator
        {
            /// <summary>The configurator received a config from the server.</summary>
            public const string ConfigNotNull = "Configurator.ConfigNotNull";

            /// <summary>The configurator signed in to a server and opened its config.</summary>
            public const string Connected = "Configurator.Connected";
        }
    }
}
