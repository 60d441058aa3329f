using System;
using System.Text;

namespace Gardalor.Util
{
    public static class BasicAuthorizationHelper
    {
        /// <summary>The value of an HTTP basic Authorization header for the login and password.</summary>
        public static string ComposeBasicServerCredential(string login, string password)
        {
            return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(login + ":" + password));
        }
    }
}
