// Stand-in for the cloud sign-in service: answers the connection-information request of CloudAuthClient
// from the accounts it is given (a JSON file when run as a program).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using Gardalor.CloudIntegration;
using Gardalor.CloudIntegration.DataTransferObjects;
using Newtonsoft.Json;

namespace CloudSignIn
{
    /// <summary>
    /// POST /api/users/connection-information with CloudAccountCredentials: an unknown e-mail or a wrong
    /// password hash gets 401, an account with a union licence error 460, else 200 with the account's
    /// CloudUserConnectionInformation.
    /// </summary>
    public sealed class CloudSignInService : IDisposable
    {
        private readonly List<CloudAccount> _accounts;
        private readonly HttpListener _listener = new HttpListener();

        public CloudSignInService(IEnumerable<CloudAccount> accounts)
        {
            _accounts = accounts.ToList();
        }

        public void Start(string url)
        {
            _listener.Prefixes.Add(url.TrimEnd('/') + "/");
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public Tuple<int, string> Answer(string path, string body)
        {
            if (path != CloudAuthClient.ConnectionInformationPath)
            {
                return Tuple.Create(404, string.Empty);
            }
            var credentials = JsonConvert.DeserializeObject<CloudAccountCredentials>(body);
            CloudAccount account = _accounts.FirstOrDefault(a => string.Equals(a.UserEmail, credentials.UserEmail, StringComparison.OrdinalIgnoreCase));
            if (account == null || !string.Equals(account.PasswordHash, credentials.Password, StringComparison.OrdinalIgnoreCase))
            {
                return Tuple.Create(401, "{\"error\":\"unauthorized\"}");
            }
            if (account.UnionLicenseError)
            {
                return Tuple.Create(460, "{\"error\":\"union licence\"}");
            }
            var information = new CloudUserConnectionInformation
            {
                ServerLogin = account.ServerLogin,
                PasswordHash = account.ServerPasswordHash,
                ServerUrl = account.ServerUrl,
                SystemsInformation = account.Systems,
                MainServerConnectionInformation = account.MainServerGuid == Guid.Empty ? null : new MainServerConnectionInformation
                {
                    SystemServerInformation = new SystemServerInformation { ServerGuid = account.MainServerGuid }
                }
            };
            return Tuple.Create(200, JsonConvert.SerializeObject(information));
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }
                Tuple<int, string> answer = context.Request.HttpMethod == "POST"
                    ? Answer(context.Request.Url.AbsolutePath, body)
                    : Tuple.Create(405, string.Empty);
                byte[] bytes = Encoding.UTF8.GetBytes(answer.Item2);
                context.Response.StatusCode = answer.Item1;
                context.Response.ContentType = "application/json";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
