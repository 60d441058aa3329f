namespace Configurator.TabCameras.TestConnection
{
    /// <summary>
    /// NotYetRun is the zero value, so a default status reads as not tested yet.
    /// </summary>
    internal enum ChannelConnectionTestStatus
    {
        NotYetRun,
        Success,
        Failed,

        /// <summary>The test's result under the names the testing page gives it.</summary>
        Passed = Success,
        Failure = Failed,

        /// <summary>The channel was switched off: it needs no test.</summary>
        ChannelDisabled,

        /// <summary>The channel was switched on.</summary>
        ChannelEnabled
    }
}
