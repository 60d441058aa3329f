using System;
using System.Threading;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// What every native request processor shares: the request host creates one per request, hands it
    /// the request's credentials, the user they name and who sent it, and runs it; each object the
    /// processor answers goes to the client through the send action.
    /// </summary>
    public abstract class ServerRequestProcessor
    {
        /// <summary>A failed sign-in is answered only after this pause, which slows down guessing.</summary>
        private const int AntiFloodDelayMs = 1000;

        public AuthInfo AuthInfo { get; private set; }

        /// <summary>The user the request's credentials name; null when they name none.</summary>
        public Gardalor.Config.User User { get; private set; }

        public ClientRequestData ClientData { get; private set; }

        internal void Run(Request request, Gardalor.Config.User user, ClientRequestData clientData, Action<object> send)
        {
            AuthInfo = request.AuthInfo;
            User = user;
            ClientData = clientData;
            Execute(request, send);
        }

        protected abstract void Execute(Request request, Action<object> send);

        protected void CheckAntiFloodWhenIncorrectLoginOrPassword()
        {
            Thread.Sleep(AntiFloodDelayMs);
        }
    }
}
