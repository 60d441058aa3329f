using Gardalor.Config;

namespace Gardalor.CloudIntegration.Common
{
    /// <summary>
    /// The outcome of a cloud sign-in: the config received (none for Error, NoConfigs and
    /// CommonConfigReceivingError), with warnings and their text.
    /// </summary>
    public class ConfigReceiveResult
    {
        public static readonly ConfigReceiveResult Error = new ConfigReceiveResult(null, CloudConfigReceivingWarnings.None, "Error");

        public static readonly ConfigReceiveResult NoConfigs = new ConfigReceiveResult(null, CloudConfigReceivingWarnings.None, "NoConfigs");

        public static readonly ConfigReceiveResult CommonConfigReceivingError = new ConfigReceiveResult(null, CloudConfigReceivingWarnings.None, "CommonConfigReceivingError");

        public ConfigReceiveResult(CommonConfig commonConfig)
            : this(commonConfig, CloudConfigReceivingWarnings.None, string.Empty)
        {
        }

        public ConfigReceiveResult(CommonConfig commonConfig, CloudConfigReceivingWarnings warnings, string warningsText)
        {
            CommonConfig = commonConfig;
            Warnings = warnings;
            WarningsText = warningsText;
        }

        public CommonConfig CommonConfig { get; }

        public CloudConfigReceivingWarnings Warnings { get; }

        public string WarningsText { get; }
    }
}
