/*
 * Holds the settings needed to reach a server: its HTTP addresses, the WebSocket addresses derived
 * from them, a login and password, and a header map. The constructor checks its inputs, copies the
 * credentials and builds the WebSocket addresses once. Equals compares instances by value.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using System;
using System.Collections.Generic;

namespace Privebex.Gardalor.Server
{
    public class AuthParams : IEquatable<AuthParams>
    {
        private readonly ServerUrls _webSocketServerUrls;
        private readonly ServerUrls _httpServerUrls;
        private readonly string _login;
        private readonly string _password;
        /// <summary>
        /// Starts empty for every instance and is never filled here. Callers add headers through
        /// HttpHeaders, which returns this same dictionary rather than a copy.
        /// </summary>
        private readonly Dictionary<string, string> _httpHeaders = new Dictionary<string, string>();

        public AuthParams(ServerUrls httpServerUrls, AuthInfo authInfo)
        {
            // Both checks run before any field is assigned, so a rejected call throws without
            // storing anything.
            if (httpServerUrls.IsUrlsNullOrEmpty())
            {
                throw new ArgumentNullException("httpServerUrls");
            }

            if (authInfo == null)
            {
                throw new ArgumentNullException("authInfo");
            }

            _httpServerUrls = httpServerUrls;

            // Derived once at construction. The fields are readonly, so the WebSocket addresses
            // cannot drift from the HTTP addresses given here.
            _webSocketServerUrls = GetWebSocketUrl(httpServerUrls);
            _login = authInfo.UserName;
            _password = authInfo.Password;
        }

        public ServerUrls WebSocketServerUrls
        {
            get { return _webSocketServerUrls; }
        }

        public ServerUrls HttpServerUrls
        {
            get { return _httpServerUrls; }
        }

        public string Login
        {
            get { return _login; }
        }

        public string Password
        {
            get { return _password; }
        }

        public Dictionary<string, string> HttpHeaders
        {
            get { return _httpHeaders; }
        }

        public bool Equals(AuthParams other)
        {
            // A null argument returns false before any member access, so the comparison below
            // never dereferences null.
            if (other == null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Equality compares the WebSocket addresses by value, so two separately created
            // instances with the same addresses and credentials match. Headers and HTTP URLs take no
            // part in the comparison.
            return WebSocketServerUrls.LocalUrl == other.WebSocketServerUrls.LocalUrl
                && WebSocketServerUrls.ExternalUrl == other.WebSocketServerUrls.ExternalUrl
                && Login == other.Login && Password == other.Password;
        }

        private ServerUrls GetWebSocketUrl(ServerUrls httpServerUrls)
        {
            string localUrl = global::Gardalor.Util.UrlHelper.GetWebSocketUrl(httpServerUrls.LocalUrl) + "/webapi/ws";
            // With no external address, the result holds only the local WebSocket address: the
            // converted local URL with "/webapi/ws" appended. Otherwise both addresses get the
            // same conversion and suffix.
            if (string.IsNullOrEmpty(httpServerUrls.ExternalUrl))
            {
                return new ServerUrls(localUrl);
            }
            else
            {
                string externalUrl = global::Gardalor.Util.UrlHelper.GetWebSocketUrl(httpServerUrls.ExternalUrl) + "/webapi/ws";
                return new ServerUrls(localUrl, externalUrl);
            }
        }
    }
}
