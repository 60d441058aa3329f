using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Gardalor.GUI.Security
{
    /// <summary>
    /// Decides which server certificates the program trusts: one the system trusts, or one the user
    /// accepted (kept by thumbprint in a file of the data folder). The last one refused is kept so the
    /// user can be asked about it.
    /// </summary>
    public class ClientSideSslCertificateController
    {
        private readonly string _acceptedFile;
        private readonly HashSet<string> _accepted;

        public ClientSideSslCertificateController() : this(Path.Combine(AppDataPaths.DataFolder, "AcceptedServerCertificates.txt"))
        {
        }

        internal ClientSideSslCertificateController(string acceptedFile)
        {
            _acceptedFile = acceptedFile;
            _accepted = new HashSet<string>(File.Exists(acceptedFile) ? File.ReadAllLines(acceptedFile) : new string[0]);
        }

        public X509Certificate2 LastRefusedCertificate { get; private set; }

        public bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;
            var certificate2 = new X509Certificate2(certificate);
            lock (_accepted)
            {
                if (_accepted.Contains(certificate2.Thumbprint))
                    return true;
            }
            LastRefusedCertificate = certificate2;
            return false;
        }

        public void Accept(X509Certificate2 certificate)
        {
            lock (_accepted)
            {
                _accepted.Add(certificate.Thumbprint);
                Directory.CreateDirectory(Path.GetDirectoryName(_acceptedFile));
                File.WriteAllLines(_acceptedFile, _accepted.ToArray());
            }
        }
    }
}
