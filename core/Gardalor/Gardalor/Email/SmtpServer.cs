using System;

namespace Gardalor.Email
{
    /// <summary>An SMTP server mail is sent through, with the account used on it.</summary>
    [Serializable]
    public class SmtpServer
    {
        public string Host { get; set; }

        public int Port { get; set; } = 25;

        public bool EnableSsl { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        /// <summary>The sender address of mail sent through the server: the user name, with the host added when it names no domain.</summary>
        public string CreateAdressFrom()
        {
            if (string.IsNullOrEmpty(UserName) || UserName.Contains("@"))
            {
                return UserName ?? string.Empty;
            }
            return UserName + "@" + Host;
        }
    }
}
