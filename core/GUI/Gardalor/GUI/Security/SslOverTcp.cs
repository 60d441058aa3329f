using System.Net;

namespace Gardalor.GUI.Security
{
    /// <summary>The program's secure connections to servers: their certificates are checked by the controller set here.</summary>
    public static class SslOverTcp
    {
        /// <summary>Set before any connection is opened: every HTTPS request of the process asks the controller.</summary>
        public static void SetSslCertificateController(ClientSideSslCertificateController controller)
        {
            ServicePointManager.ServerCertificateValidationCallback = controller.ValidateServerCertificate;
        }
    }
}
