namespace Gardalor.CloudIntegration
{
    /// <summary>A cloud account's sign-in: e-mail and password hash.</summary>
    public class CloudAccountCredentials
    {
        public string UserEmail { get; set; }

        public string Password { get; set; }
    }
}
