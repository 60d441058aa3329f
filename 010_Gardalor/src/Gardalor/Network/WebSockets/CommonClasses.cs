/*
 * Defines an exception for a missing command processor, and a set of web-socket client parameters
 * built from HTTP server addresses. The constructor checks its inputs and keeps the given
 * addresses for HttpServerUrls. It derives the web-socket addresses from them once and copies the
 * user name and password. Apart from the ExtraParameters dictionary, nothing can change after
 * construction.
 */
using System;
using System.Collections.Generic;

using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;

namespace Gardalor.Network.WebSockets
{
    /// <summary>
    /// The serialization attributes and the protected serialization constructor let this exception
    /// be rebuilt from serialized data.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public class CommandProcessorNotFoundException : GardalorException
    {
        public CommandProcessorNotFoundException() { }
        public CommandProcessorNotFoundException(string message) : base(message) { }
        public CommandProcessorNotFoundException(string message, Exception inner) : base(message, inner) { }
        protected CommandProcessorNotFoundException(
          System.Runtime.Serialization.SerializationInfo info,
          System.Runtime.Serialization.StreamingContext context) : base(info, context) { }
    }
}

public class WebSocketServerUrls: WebSocketClientParams, IEquatable<WebSocketServerUrls> {
        /// <summary>
        /// Despite the names, _externalServerUrls holds the HTTP addresses exactly as passed in,
        /// and _localServerUrls holds the web-socket addresses derived from both of them.
        /// </summary>
        private readonly ServerUrls _localServerUrls;
        private readonly ServerUrls _externalServerUrls;

        private readonly string _login;
        private readonly string _password;
        private readonly Dictionary<string, string> _params = new Dictionary<string, string>();

        //ServerUrls урл HTTP сервера протокола
        public WebSocketServerUrls(ServerUrls urls, AuthInfo authInfo)
        {
            if (urls.IsUrlsNullOrEmpty())
            {
                throw new ArgumentNullException("httpServerUrls");
            }
            
            if (authInfo == null)
            {
                throw new ArgumentNullException("authInfo");
            }

            _externalServerUrls = urls;
            // The web-socket addresses are computed here once, so WebSocketUrls returns the same
            // instance on every read.
            _localServerUrls = GetWebSocketUrl(urls);
            _login = authInfo.UserName;
            _password = authInfo.Password;
        }

        public override ServerUrls WebSocketUrls
        {
            get { return _localServerUrls; }
        }

        public override ServerUrls HttpServerUrls
        {
            get { return _externalServerUrls; }
        }

        public override string Login
        {
            get { return _login; }
        }

        public override string Password
        {
            get { return _password; }
        }

        /// <summary>
        /// This member hides the base member with new, so code that reads ExtraParameters through a
        /// WebSocketClientParams reference gets the base member, not this dictionary.
        /// </summary>
        public new Dictionary<string, string> ExtraParameters
        {
            get { return _params; }
        }

        public bool Equals(WebSocketServerUrls other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            // Equality compares the web-socket URLs by value, so two objects built from
            // separate ServerUrls instances match with the same addresses. Extra parameters
            // take no part in equality.
            return Equals(_localServerUrls, other._localServerUrls) && Login == other.Login &&
                   Password == other.Password;
        }

        private ServerUrls GetWebSocketUrl(ServerUrls urls)
        {
            var local = Gardalor.Util.UrlHelper.GetWebSocketUrl(urls.LocalUrl) + "/webapi/ws";
            // If there is no external URL, the result carries only the local web-socket address;
            // otherwise both converted addresses get the same "/webapi/ws" suffix.
            if (string.IsNullOrEmpty(urls.ExternalUrl))
                return new ServerUrls(local);

            var external = Gardalor.Util.UrlHelper.GetWebSocketUrl(urls.ExternalUrl) + "/webapi/ws";
            
            return new ServerUrls(local, external);
        }
    }
