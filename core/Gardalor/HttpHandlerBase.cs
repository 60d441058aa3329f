using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Net;
using System.Text;
using Gardalor;
using Gardalor.ClientServer;
using Newtonsoft.Json;

/// <summary>
/// A raw HTTP processor ([RawRequestProcessorRegInfo]): the request host creates one per request and
/// hands it the request. Handling runs RefreshCachedConfig, then PrepareResponse, which sets the
/// response headers (SetupResponse, SetResponseHeaders and the CORS hooks) and starts the processing
/// (StartProcessing, also called PreProcessing), which runs ProcessRequest.
/// </summary>
public abstract class HttpHandlerBase
{
    /// <summary>How long a request may take; also how long cached configuration stays fresh.</summary>
    protected const int DEFAULT_REQUEST_TIMEOUT_MS = 15000;

    private RawRequestContext _context;
    private Dictionary<string, string> _parameters;
    private IMcLogger _logger;

    protected HttpHandlerBase()
    {
    }

    /// <summary>The processor logs (LoggerInstance) to the given logger.</summary>
    protected HttpHandlerBase(IMcLogger logger)
    {
        _logger = logger;
    }

    /// <summary>The user the request's credentials name; null when they name none.</summary>
    public Gardalor.Config.User User { get; private set; }

    protected Gardalor.Config.User CurrentUser
    {
        get { return User; }
    }

    /// <summary>The credentials the request carries (HTTP basic authorization, or login and password parameters).</summary>
    protected AuthInfo AuthInfo { get; private set; }

    /// <summary>The credentials the request carries, which identify whom it is from.</summary>
    protected AuthInfo RequestId
    {
        get { return AuthInfo; }
    }

    protected IMcLogger LoggerInstance
    {
        get { return _logger ?? (_logger = LoggerFactory.GetLogger(GetType().Name)); }
    }

    /// <summary>The client's time zone: the "timezone" parameter (a system time zone id), else the server's.</summary>
    protected TimeZoneInfo ClientTimeZone
    {
        get
        {
            string id;
            if (GetQueryParameters().TryGetValue("timezone", out id) && !string.IsNullOrEmpty(id))
            {
                try
                {
                    return TimeZoneInfo.FindSystemTimeZoneById(id);
                }
                catch (TimeZoneNotFoundException)
                {
                }
            }
            return TimeZoneInfo.Local;
        }
    }

    protected RawRequestContext Context
    {
        get { return _context; }
    }

    protected RawHttpRequest Request
    {
        get { return _context.Request; }
    }

    protected RawHttpResponse Response
    {
        get { return _context.Response; }
    }

    /// <summary>Runs the processor on one request.</summary>
    public void Handle(RawRequestContext context, AuthInfo authInfo, Gardalor.Config.User user)
    {
        _context = context;
        AuthInfo = authInfo;
        User = user;
        RefreshCachedConfig();
        PrepareResponse();
    }

    public abstract void ProcessRequest();

    /// <summary>Answers a request the host refused before handling it (its credentials or the licence).</summary>
    public void Refuse(RawRequestContext context, HttpStatusCode statusCode, string message)
    {
        _context = context;
        WriteRefusal(statusCode, message);
    }

    /// <summary>Writes the refusal: the status with the message as text.</summary>
    protected virtual void WriteRefusal(HttpStatusCode statusCode, string message)
    {
        WriteResponse(statusCode, message, false);
    }

    /// <summary>Refreshes what the processor caches of the configuration before a request.</summary>
    protected virtual void RefreshCachedConfig()
    {
    }

    protected virtual void PrepareResponse()
    {
        SetupResponse();
        StartProcessing();
    }

    protected virtual void SetupResponse()
    {
        SetResponseHeaders();
    }

    protected virtual void SetResponseHeaders()
    {
        AddCorsHeaders();
        SetCorsHeaders();
        AddDefaultHeaders();
    }

    protected virtual void AddCorsHeaders()
    {
    }

    protected virtual void SetCorsHeaders()
    {
    }

    /// <summary>The headers every answer carries: it is not to be cached.</summary>
    protected void AddDefaultHeaders()
    {
        Response.AddHeader("Cache-Control", "no-cache");
    }

    protected void SetupDefaultHeaders()
    {
        AddDefaultHeaders();
    }

    protected void StartProcessing()
    {
        ProcessRequest();
    }

    protected void PreProcessing()
    {
        StartProcessing();
    }

    public RawHttpRequest GetRequest()
    {
        return Request;
    }

    public RawHttpRequest _GetRequest()
    {
        return Request;
    }

    public RawHttpResponse GetResponse()
    {
        return Response;
    }

    public RawHttpResponse _GetResponse()
    {
        return Response;
    }

    public RawHttpResponse GetHttpResponse()
    {
        return Response;
    }

    public RawRequestContext GetContext()
    {
        return _context;
    }

    public RawRequestContext _GetContext()
    {
        return _context;
    }

    public RawRequestContext GetRequestProcessorData()
    {
        return _context;
    }

    protected AuthInfo GetAuthInfo()
    {
        return AuthInfo;
    }

    /// <summary>The query parameters by name, the case of the names ignored.</summary>
    protected Dictionary<string, string> GetQueryParameters()
    {
        if (_parameters == null)
        {
            _parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string name in Request.Parameters.AllKeys)
            {
                if (name != null)
                {
                    _parameters[name] = Request.Parameters[name];
                }
            }
        }
        return _parameters;
    }

    protected Dictionary<string, string> GetRequestParams()
    {
        return GetQueryParameters();
    }

    protected Dictionary<string, string> GetParameters()
    {
        return GetQueryParameters();
    }

    /// <summary>The parameter converted to T ("1" and "on" count as true); the default when it is absent or unreadable.</summary>
    protected T GetParameter<T>(string name, T defaultValue)
    {
        string text;
        if (!GetQueryParameters().TryGetValue(name, out text) || string.IsNullOrEmpty(text))
        {
            return defaultValue;
        }
        if (typeof(T) == typeof(bool) && (text == "1" || text.Equals("on", StringComparison.OrdinalIgnoreCase)))
        {
            return (T)(object)true;
        }
        try
        {
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, text);
        }
        catch (Exception)
        {
            return defaultValue;
        }
    }

    /// <summary>Reads a time parameter as UTC; answers 400 and returns false when it is absent or unreadable.</summary>
    protected bool TryGetDateTimeParameter(string name, out DateTime value)
    {
        string text;
        if (GetQueryParameters().TryGetValue(name, out text)
            && DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out value))
        {
            return true;
        }
        value = default(DateTime);
        WriteBadRequest("Parameter \"" + name + "\" is required as a time");
        return false;
    }

    /// <summary>True when the request's credentials name a user; else answers 401.</summary>
    protected bool IsRequestAuthorized()
    {
        if (User != null)
        {
            return true;
        }
        ResponseError(HttpStatusCode.Unauthorized, "Incorrect login or password");
        return false;
    }

    protected void WriteResponse(HttpStatusCode statusCode, string body, bool keepAlive)
    {
        byte[] data = Encoding.UTF8.GetBytes(body ?? string.Empty);
        Response.StatusCode = (int)statusCode;
        Response.KeepAlive = keepAlive;
        if (string.IsNullOrEmpty(Response.ContentType))
        {
            Response.ContentType = "text/plain; charset=utf-8";
        }
        Response.SetContentLength(data.Length);
        Response.GetOutputStream().Write(data, 0, data.Length);
    }

    protected void ResponseError(HttpStatusCode statusCode, string message)
    {
        WriteResponse(statusCode, message, false);
    }

    protected void SendResponse(HttpStatusCode statusCode, string message)
    {
        WriteResponse(statusCode, message, false);
    }

    protected void SendAnswer(HttpStatusCode statusCode, string message)
    {
        WriteResponse(statusCode, message, false);
    }

    /// <summary>Answers the object as JSON, with the status an earlier Error set (200 otherwise).</summary>
    protected void SendAnswer(object answer)
    {
        Response.ContentType = "application/json; charset=utf-8";
        WriteResponse((HttpStatusCode)Response.StatusCode, JsonConvert.SerializeObject(answer), false);
    }

    /// <summary>Answers with the status and the body (an outside command's answer).</summary>
    protected void SetErrorStatus(HttpStatusCode statusCode, string body)
    {
        WriteResponse(statusCode, body, false);
    }

    protected void SendError(string message)
    {
        WriteResponse(HttpStatusCode.BadRequest, message, false);
    }

    protected void SendError(HttpStatusCode statusCode, string message)
    {
        WriteResponse(statusCode, message, false);
    }

    protected void WriteBadRequest(string message)
    {
        WriteResponse(HttpStatusCode.BadRequest, message, false);
    }

    /// <summary>Logs the error and sets the status; returns the answer to send: the message, as JSON when sendJsonConverted.</summary>
    protected object Error(HttpStatusCode statusCode, string message, Exception exception, bool sendJsonConverted)
    {
        LoggerInstance.LogException(exception, message);
        Response.StatusCode = (int)statusCode;
        if (sendJsonConverted)
        {
            return new Dictionary<string, string> { { "error", message } };
        }
        return message;
    }

    /// <summary>A REST failure answers its own status; any other failure is 500.</summary>
    protected object Error(Exception exception)
    {
        var restException = exception as Gardalor.Rest.Exceptions.RestException;
        return Error(restException == null ? HttpStatusCode.InternalServerError : restException.StatusCode, exception.Message, exception, true);
    }

    protected void LogDebugRequestSafety(string message)
    {
        try
        {
            LoggerInstance.LogDebug(message);
        }
        catch (Exception)
        {
        }
    }
}
