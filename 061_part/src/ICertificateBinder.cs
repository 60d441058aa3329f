using System.Security.Cryptography.X509Certificates;

/// <summary>Binds an SSL certificate to the port the server's HTTPS listens on (netsh, Windows only).</summary>
public interface ICertificateBinder
{
    void BindCertificate(int port, X509Certificate2 certificate);
}
