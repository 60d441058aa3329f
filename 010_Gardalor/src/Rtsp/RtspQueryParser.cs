using System;
using System.Collections.Generic;

/// <summary>The parameters of an RTSP URL's query ("channelid=...&amp;mode=archive"), by lower-case name, their values decoded.</summary>
internal static class RtspQueryParser
{
    public static Dictionary<string, string> ParseRequest(string rawQuery)
    {
        var parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        foreach (string pair in (rawQuery ?? string.Empty).TrimStart('?').Split('&'))
        {
            if (pair.Length == 0)
            {
                continue;
            }
            int equals = pair.IndexOf('=');
            string name = equals < 0 ? pair : pair.Substring(0, equals);
            string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
            parameters[Uri.UnescapeDataString(name).ToLowerInvariant()] = Uri.UnescapeDataString(value.Replace('+', ' '));
        }
        return parameters;
    }
}
