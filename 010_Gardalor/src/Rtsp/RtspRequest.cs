using System;
using System.Collections.Generic;
using System.Text;
using Gardalor;
using Gardalor.ClientServer.Rtsp.Requests;

/// <summary>
/// A request that came on the RTSP port, as its text reads: the method and URL of its first line, its
/// headers and its CSeq. Each method's request class reads the text with Read and tells null when it
/// can't.
/// </summary>
internal abstract class RtspRequest
{
    private readonly Dictionary<string, string> _headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

    public string Method { get; private set; }

    public string Url { get; private set; }

    public int CSeq { get; private set; }

    /// <summary>The header's value, or null when the request has none.</summary>
    public string GetHeader(string name)
    {
        string value;
        return _headers.TryGetValue(name, out value) ? value : null;
    }

    /// <summary>The credentials of an Authorization: Basic header, or null.</summary>
    public AuthInfo GetAuthInfo()
    {
        string authorization = GetHeader("Authorization");
        if (authorization == null || !authorization.StartsWith("Basic ", StringComparison.OrdinalIgnoreCase))
        {
            return null;
        }
        try
        {
            string decoded = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6).Trim()));
            int colon = decoded.IndexOf(':');
            return colon < 0 ? null : AuthInfo.CreateFromStrings(decoded.Substring(0, colon), decoded.Substring(colon + 1));
        }
        catch (FormatException)
        {
            return null;
        }
    }

    /// <summary>The kind of request the text is, by the method of its first line.</summary>
    public static CommandTypes GetCommandType(string message)
    {
        string method = message.Substring(0, Math.Max(0, message.IndexOf(' '))).ToUpperInvariant();
        switch (method)
        {
            case "OPTIONS": return CommandTypes.Options;
            case "DESCRIBE": return CommandTypes.Describe;
            case "SETUP": return CommandTypes.Setup;
            case "PLAY": return CommandTypes.Play;
            case "PAUSE": return CommandTypes.Pause;
            case "TEARDOWN": return CommandTypes.Teardown;
            case "GET_PARAMETER": return CommandTypes.GetParameter;
            case "SET_PARAMETER": return CommandTypes.SetParameter;
            case "GET": return CommandTypes.HttpGet;
            case "POST": return CommandTypes.HttpPost;
            default: return CommandTypes.Unknown;
        }
    }

    /// <summary>The CSeq of any request text; null when it has none.</summary>
    public static int? TryGetCSeq(string message)
    {
        var request = new GenericRequest();
        return request.Read(message, null) ? request.CSeq : (int?)null;
    }

    /// <summary>Reads the text as a request of the method (any method when null); false when it is none or has no CSeq.</summary>
    protected bool Read(string message, string method)
    {
        if (string.IsNullOrEmpty(message))
        {
            return false;
        }
        string[] lines = message.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);
        string[] requestLine = lines[0].Split(' ');
        if (requestLine.Length < 3 || (method != null && !requestLine[0].Equals(method, StringComparison.OrdinalIgnoreCase)))
        {
            return false;
        }
        Method = requestLine[0].ToUpperInvariant();
        Url = requestLine[1];
        for (int i = 1; i < lines.Length && lines[i].Length > 0; i++)
        {
            int colon = lines[i].IndexOf(':');
            if (colon > 0)
            {
                _headers[lines[i].Substring(0, colon).Trim()] = lines[i].Substring(colon + 1).Trim();
            }
        }
        int cseq;
        if (!int.TryParse(GetHeader("CSeq"), out cseq))
        {
            return false;
        }
        CSeq = cseq;
        return true;
    }

    private sealed class GenericRequest : RtspRequest
    {
    }
}
