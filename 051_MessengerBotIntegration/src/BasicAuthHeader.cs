using System;
using System.Text;

/// <summary>The value of an HTTP Basic Authorization header.</summary>
internal static class BasicAuthHeader
{
    public static string CreateAuthenticationString(string userName, string password)
    {
        return "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes(userName + ":" + password));
    }
}
