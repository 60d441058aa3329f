using System.Collections.Generic;
using Gardalor;

/// <summary>Keeps the rules a config breaks, and logs them once the check is finished.</summary>
internal class ConfigErrorReporter
{
    private static readonly IMcLogger Logger = LoggerFactory.GetLogger("RestConfigure");

    public List<ConfigValidationResult> Errors { get; } = new List<ConfigValidationResult>();

    public void Report(ConfigValidationResult result)
    {
        Errors.Add(result);
    }

    public void Finish()
    {
        foreach (ConfigValidationResult error in Errors)
        {
            Logger.LogInfo("The config breaks a rule: " + error.Description);
        }
    }
}
