using System;
using System.Collections.Generic;

namespace Gardalor.Config
{
    /// <summary>
    /// A person the bot service sends the system's messages to: the user group whose rights apply and
    /// the messengers the person is invited to.
    /// </summary>
    public class BotUser
    {
        public Guid Token { get; set; }

        public string Name { get; set; }

        public string Email { get; set; }

        public Guid GroupToken { get; set; }

        public List<MessengerItem> Messengers { get; set; } = new List<MessengerItem>();
    }
}
