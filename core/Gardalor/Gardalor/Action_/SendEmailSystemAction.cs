using System;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using Gardalor.Config;

namespace Gardalor.Action_
{
    /// <summary>
    /// Mails a message through one of the system's SMTP servers (CommonConfig.SmtpServers, chosen by
    /// ServerIndex) when a system event happens. The program fills the config reader it needs.
    /// </summary>
    [Serializable]
    [Guid("8D41A6F2-0C3B-4E95-B7A1-5F2E9C4D6B83")]
    public class SendEmailSystemAction : ActionBase
    {
        [InjectableField]
        [NonSerialized]
        private ICommonConfigReader _commonConfigReader;

        public string AddressTo { get; set; }

        public string AddressFrom { get; set; }

        public string MailMessage { get; set; }

        /// <summary>The index of the SMTP server in CommonConfig.SmtpServers; -1 for none.</summary>
        public int ServerIndex { get; set; } = -1;

        public override bool IsConfigurated => ServerIndex >= 0 && !string.IsNullOrWhiteSpace(AddressTo);

        /// <summary>Sends the mail; false when it could not be sent.</summary>
        public bool TryRun()
        {
            try
            {
                var server = _commonConfigReader.GetCommonConfig().SmtpServers[ServerIndex];
                using (var client = new SmtpClient(server.Host, server.Port))
                using (var message = new MailMessage(AddressFrom, AddressTo, string.Empty, MailMessage ?? string.Empty))
                {
                    client.EnableSsl = server.EnableSsl;
                    client.Credentials = new NetworkCredential(server.UserName, server.Password);
                    client.Send(message);
                }
                return true;
            }
            catch (Exception exception)
            {
                AppLog.Manager.LogException(exception, "Sending the e-mail failed");
                return false;
            }
        }
    }
}
