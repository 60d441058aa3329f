/*
 * Builds HTTP replies for external commands in one of three formats. Create reads the request
 * config and Accept headers to pick a JSONP, formatted or plain-text subclass. Callers then invoke
 * Send with a result, or one of the SendXxx error methods. Each subclass supplies the content type
 * and serializes the bodies. The base class maps legacy status codes to HTTP statuses and hands
 * status, content type and text to the callback given at construction.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Net;
using Gardalor;
using Gardalor.ClientServer.RawProcessors.ExternalCommands;

public abstract class CommandResponse2
{
   private readonly Action<HttpStatusCode, string, string> _httpResponse;
   protected const string SuccessMessage = "Success";
   protected readonly RequestContext Request;

   /// <summary>
   /// A legacy code with no entry here makes ToHttpStatusCode throw a GardalorException.
   /// UnknownCommand and BadRequest both become 400, and ClientNotFound becomes 403.
   /// </summary>
   private static readonly Dictionary<McOldLegacyStatusCode, HttpStatusCode> StatusCodeMap = new Dictionary<McOldLegacyStatusCode, HttpStatusCode>
   {
      {McOldLegacyStatusCode.Success,         HttpStatusCode.OK},
      {McOldLegacyStatusCode.BadRequest,      HttpStatusCode.BadRequest},
      {McOldLegacyStatusCode.UnknownCommand,  HttpStatusCode.BadRequest},
      {McOldLegacyStatusCode.ClientNotFound,  HttpStatusCode.Forbidden},
      {McOldLegacyStatusCode.InternalError,   HttpStatusCode.InternalServerError}
   };

   protected abstract string ContentType { get; }

   protected CommandResponse2(Action<HttpStatusCode, string, string> httpResponse, RequestContext request)
   {
      _httpResponse = httpResponse;
      Request = request;
   }

   public static CommandResponse2 Create(Action<HttpStatusCode, string, string> httpResponse, Dictionary<string, string> config, NameValueCollection requestHeaders)
   {
      var request = RequestContext.Create(config, requestHeaders, false);
      // JSONP is checked before the Accept header, so a JSONP config yields a JSONP response even
      // when the client's Accept asks for JSON.
      if (RequestChecks.IsJsonpRequest(config))
      {
         return new JsonpResponse(httpResponse, request);
      }

      // This is a substring match, so an Accept value such as "application/json; charset=utf-8"
      // still selects the formatted response; any other Accept falls back to plain text.
      if (RequestChecks.HasHeaderValue(requestHeaders, HttpRequestHeader.Accept, "application/xml") ||
          RequestChecks.HasHeaderValue(requestHeaders, HttpRequestHeader.Accept, "application/json"))
      {
         return new FormattedResponse(httpResponse, request);
      }

      return new PlainTextResponse(httpResponse, request);
   }

   protected abstract string SerializeBody(object result);

   /// <summary>
   /// Successful results always go out with 200 OK; only the error paths consult the status map.
   /// </summary>
   public void Send(object result)
   {
      string resultText = SerializeBody(result);
      _httpResponse(HttpStatusCode.OK, ContentType, resultText);
   }

   public void SendUnknownCommand()
   {
      SendError(McOldLegacyStatusCode.UnknownCommand, "Unknown command");
   }

   public void SendBadRequest()
   {
      SendError(McOldLegacyStatusCode.BadRequest, "Bad command arguments");
   }

   public void SendInternalError()
   {
      SendError(McOldLegacyStatusCode.InternalError, "Internal error");
   }

   public void SendClientNotFound()
   {
      SendError(McOldLegacyStatusCode.ClientNotFound, "Client not found error");
   }
   
   protected abstract string SerializeError(McOldLegacyStatusCode code, string description);

   private void SendError(McOldLegacyStatusCode code, string description)
   {
      var httpStatus = ToHttpStatusCode(code);
      var response = SerializeError(code, description);
      _httpResponse(httpStatus, ContentType, response);
   }

   private static HttpStatusCode ToHttpStatusCode(McOldLegacyStatusCode mcStatusCode)
   {
      if (!StatusCodeMap.TryGetValue(mcStatusCode, out var httpStatusCode))
      {
         string errorMsg = string.Format("McHttpResponse: there is no conformity between McHttpStatusCode:\"{0}\" and HttpStatusCode", mcStatusCode);
         throw new GardalorException(errorMsg);
      }
      return httpStatusCode;
   }
}

internal static class RequestChecks
{
   public static bool HasHeaderValue(NameValueCollection headers, HttpRequestHeader header, string value)
   {
      // GetValues returns null when the header is absent, and that case yields false.
      var values = headers.GetValues(header.ToString());
      if (values != null)
      foreach (var v in values)
      if (v.Contains(value))
      return true;
      return false;
   }

   public static bool HasConfigValue(Dictionary<string, string> config, string key, string value)
   {
      // Only the stored value is lowercased, so the expected value must be passed in lowercase; a
      // config value of "JSONP" matches "jsonp".
      return config.TryGetValue(key, out var configValue) && configValue.ToLowerInvariant() == value;
   }

   public static bool IsJsonpRequest(Dictionary<string, string> config)
   {
      // A callback key alone is enough, whatever its value.
      return HasConfigValue(config, "responsetype", "jsonp") || config.ContainsKey("callback");
   }
}
