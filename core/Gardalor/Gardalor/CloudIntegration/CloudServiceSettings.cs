using System;
using System.Configuration;

namespace Gardalor.CloudIntegration
{
    /// <summary>
    /// Where the cloud service answers: the program's setting "CloudServiceUrl" (app.config), or the
    /// GARDALOR_CLOUD_URL environment variable.
    /// </summary>
    public static class CloudServiceSettings
    {
        public static string GetServiceUrl()
        {
            return Environment.GetEnvironmentVariable("GARDALOR_CLOUD_URL") ?? ConfigurationManager.AppSettings["CloudServiceUrl"] ?? string.Empty;
        }
    }
}
