namespace Gardalor.CloudIntegration.DataTransferObjects
{
    /// <summary>The account's main server for peer access.</summary>
    public class MainServerConnectionInformation
    {
        public SystemServerInformation SystemServerInformation { get; set; } = new SystemServerInformation();
    }
}
