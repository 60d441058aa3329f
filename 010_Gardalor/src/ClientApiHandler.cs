/*
 * Turns an HTTP request into a call on a REST resource and writes the answer as JSON. FindResource
 * picks the resource for a path, HandleRestMethod runs the request's verb on it, and WriteResponse
 * serializes whatever that returned. HandleException maps an exception to a status code and a
 * RestErrorDescription body, which can be written through WriteResponse in the same way.
 * PrepareResponse sets the headers, content type and UTF-8 encoding that answers share, and one
 * logger serves both error logging and request tracing.
 */
using Gardalor;
using Gardalor.ClientServer.Rest.Channels.JsonObjects;
using Gardalor.Rest;
using Gardalor.Rest.Exceptions;
using Newtonsoft.Json;
using System;
using System.IO;
using System.Net;
using System.Text;

public abstract class ClientApiHandler : HttpHandlerBase
{
    private readonly IMcLogger logger;
    /// <summary>
    /// Chooses the log level used by LogDebugRequestSafety; the one-argument constructor leaves it
    /// false.
    /// </summary>
    private readonly bool isDebuggingEnabled;

    protected ClientApiHandler(IMcLogger logger)
    {
        this.logger = logger;
        isDebuggingEnabled = false;
    }

    protected ClientApiHandler(IMcLogger logger, bool isDebuggingEnabled)
    {
        this.logger = logger;
        this.isDebuggingEnabled = isDebuggingEnabled;
    }

    /// <summary>
    /// Allows any origin, method and header for cross-origin calls, asks for a chunked,
    /// non-keep-alive UTF-8 JSON response, and then runs the base pre-processing.
    /// </summary>
    protected override void PrepareResponse()
    {
        this.Response.AddHeader("Access-Control-Allow-Origin", "*");
        this.Response.AddHeader("Access-Control-Allow-Methods", "*");
        this.Response.AddHeader("Access-Control-Allow-Headers", "*");
        this.Response.SendChunked = true;
        this.Response.KeepAlive = false;
        this.Response.ContentType = "application/json";
        this.Response.ContentEncoding = Encoding.UTF8;

        base.PreProcessing();
    }

    protected object HandleRestMethod(RestResource resource)
    {
        object result;
        // Lowercased so that GET, Get and get all take the same branch.
        var method = this.Request.Method.ToLowerInvariant();

        switch (method)
        {
            case "get":
                result = resource.Get();
                break;
            case "post":
                // POST and PUT read the whole body as UTF-8 text and hand the raw string to the
                // resource; disposing the reader also closes the request stream.
                using (StreamReader sr = new StreamReader(this.Request.InputStream, Encoding.UTF8))
                {
                    var strRequest = sr.ReadToEnd();
                    result = resource.Post(strRequest);
                }
                break;
            case "put":
                using (StreamReader sr = new StreamReader(this.Request.InputStream, Encoding.UTF8))
                {
                    var strRequest = sr.ReadToEnd();
                    result = resource.Put(strRequest);
                }
                break;
            // DELETE returns nothing, so the result is an empty string, which WriteResponse
            // serializes as the JSON text "".
            case "delete":
                resource.Delete();
                result = string.Empty;
                break;
            // Any other verb, such as HEAD or OPTIONS, is reported as not found, and
            // HandleException turns that into a 404.
            default:
                throw new RestNotFoundException();
        }

        return result;
    }

    /// <summary>
    /// Serializes with Json.NET, encodes the text as UTF-8 and writes it with an explicit length;
    /// for example, the string ok becomes "ok" with its quotes, so ContentLength64 is 4.
    /// </summary>
    protected void WriteResponse(object o)
    {
        LogDebugRequestSafety("Generating response (" + this.Request.AbsolutePath + " | " + this.Request.Method + ")");

        // The request body is closed before the answer is written, so any reading of the body has
        // to happen earlier, as it does in HandleRestMethod.
        this.Request.InputStream.Close();
        this.Response.ContentEncoding = Encoding.UTF8;
        string strContent = JsonConvert.SerializeObject(o);
        byte[] buffer = Encoding.UTF8.GetBytes(strContent);
        this.Response.ContentLength64 = buffer.Length;
        this.Response.OutputStream.Write(buffer, 0, buffer.Length);

        LogDebugRequestSafety("Finish (" + this.Request.AbsolutePath + " | " + this.Request.Method + ")");
    }

    /// <summary>The host's refusal (wrong credentials, no licence) is answered as the API's other errors are: its status with RestErrorDescription.</summary>
    protected override void WriteRefusal(HttpStatusCode statusCode, string message)
    {
        this.Response.ContentType = "application/json";
        WriteResponse(statusCode, JsonConvert.SerializeObject(new RestErrorDescription(message)), false);
    }

    /// <summary>
    /// Sets the response status as a side effect and returns the body to write; ex is logged only
    /// when isException is true, and is not touched otherwise.
    /// </summary>
    protected RestErrorDescription CreateErrorResponse(HttpStatusCode statusCode, string errLogMessage,
        Exception ex, bool isException = true)
    {
        this.Response.StatusCode = (int)statusCode;
        var result = new RestErrorDescription(errLogMessage);
        if (isException)
        {
            logger.LogException(ex, errLogMessage);
        }
        return result;
    }

    /// <summary>
    /// Asks each resolver in order and returns the first match, so resolver order decides the
    /// winner when paths overlap; if nothing matches it throws RestNotFoundException, which
    /// HandleException maps to 404.
    /// </summary>
    protected RestResource FindResource(ResourceResolverProvider masterResolver, string resourceRelativePath)
    {
        RestResource resource;
        foreach (var resolver in masterResolver.Resolvers)
        {
            if (resolver.TryResolveResourceByResourcePath(resourceRelativePath, out resource))
            {
                return resource;
            }
        }

        throw new RestNotFoundException("ClientApi resource path was not resolved");
    }

    /// <summary>
    /// Tests the exception types in turn and returns at the first match, so a type that passes
    /// several checks gets the earliest one; anything not listed becomes 400 with a generic
    /// message. Each logged message includes the request path and method.
    /// </summary>
    protected object HandleException(Exception exc)
    {
        if (exc is RestNotFoundException)
        {
            var msg = "Resource is not found (" + this.Request.AbsolutePath + " | " + this.Request.Method + ")";
            // A missing resource at the connection endpoint still gets a 404, but it is not logged
            // as an exception.
            var isException = this.Request.AbsolutePath != @"/api/v1/connection";
            return CreateErrorResponse(HttpStatusCode.NotFound, msg, exc, isException);
        }

        if (exc is RestForbiddenException)
        {
            var msg = "Resource is forbidden for user " + this.User.Name + " (" + this.Request.AbsolutePath + " | "
                      + this.Request.Method + ")";
            return CreateErrorResponse(HttpStatusCode.Forbidden, msg, exc);
        }

        if (exc is RestParsingException)
        {
            var msg = "Rest parsing exception: " + exc.Message + " (" + this.Request.AbsolutePath + " | "
                      + this.Request.Method + ")";
            return CreateErrorResponse(HttpStatusCode.BadRequest, msg, exc);
        }

        if (exc is RestUnknownException)
        {
            var msg = "Rest unknown exception: " + exc.Message + " (" + this.Request.AbsolutePath + " | "
                      + this.Request.Method + ")";
            return CreateErrorResponse(HttpStatusCode.BadRequest, msg, exc);
        }

        if (exc is RestApiConfigureForbiddenException)
        {
            var msg = "Rest api is forbidden for current system edition " + exc.Message + " (" + this.Request.AbsolutePath + " | "
                      + this.Request.Method + ")";
            return CreateErrorResponse(HttpStatusCode.Forbidden, msg, exc);
        }

        var msgDefault = "Exception occured (" + this.Request.AbsolutePath + " | " + this.Request.Method + ")";
        return CreateErrorResponse(HttpStatusCode.BadRequest, msgDefault, exc);
    }

    /// <summary>
    /// Traces go to the debug level when debugging is enabled and to the info level otherwise, so
    /// they are written in both cases.
    /// </summary>
    private void LogDebugRequestSafety(string str)
    {
        if (isDebuggingEnabled)
        {
            logger.LogDebug(str);
            return;
        }

        logger.LogInfo(str);
    }
}
