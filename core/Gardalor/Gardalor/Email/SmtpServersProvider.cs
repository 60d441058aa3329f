using System.Collections.Generic;
using Gardalor.Config;

namespace Gardalor.Email
{
    /// <summary>The system's SMTP servers in the config (CommonConfig.SmtpServers).</summary>
    public class SmtpServersProvider
    {
        private readonly CommonConfig _commonConfig;

        public SmtpServersProvider(CommonConfig commonConfig)
        {
            _commonConfig = commonConfig;
        }

        /// <summary>A copy of the list; the config changes only through SaveSmtpServers.</summary>
        public List<SmtpServer> GetSmtpServers()
        {
            return new List<SmtpServer>(_commonConfig.SmtpServers);
        }

        public void SaveSmtpServers(List<SmtpServer> smtpServers)
        {
            _commonConfig.SmtpServers = smtpServers;
        }
    }
}
