using System;
using System.Text;
using Gardalor;

/// <summary>
/// Reads the credentials of an HTTP basic Authorization header ("Basic base64(login:password)").
/// </summary>
internal static class BasicCredentials
{
    public static AuthInfo Parse(string authorization)
    {
        if (string.IsNullOrEmpty(authorization) || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        string pair;
        try
        {
            pair = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
        }
        catch (FormatException)
        {
            return null;
        }
        int colon = pair.IndexOf(':');
        return colon < 0 ? null : AuthInfo.CreateFromStrings(pair.Substring(0, colon), pair.Substring(colon + 1));
    }
}
