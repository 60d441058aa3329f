/*
 * JSONP response that wraps every reply, success or error, in an envelope of an info prologue plus
 * a result, served as application/javascript.
 */
using System;
using System.Net;
using Gardalor.ClientServer.RawProcessors.ExternalCommands;

internal class JsonpResponse : CommandResponse2
{
   public JsonpResponse(Action<HttpStatusCode, string, string> httpResponse, RequestContext request)
      : base(httpResponse, request)
   {
   }

   protected override string ContentType
   {
      get { return "application/javascript"; }
   }

   protected override string SerializeBody(object result)
   {
      var jresult = CreateResult(result, McOldLegacyStatusCode.Success, SuccessMessage);
      return Request.Serialize(jresult);
   }

   private static JsonResult CreateResult(object response, McOldLegacyStatusCode returnCode, string description)
   {
      // The timestamp is taken in UTC when the envelope is built, not from the request.
      var jprologue = new JsonPrologue { ErrorCode = (int) returnCode, Timestamp = DateTime.UtcNow, Message = description };
      return new JsonResult { Info = jprologue, Result = response };
   }

   protected override string SerializeError(McOldLegacyStatusCode code, string description)
   {
      // Errors carry a null Result, so clients read the code and message from Info.
      var jresult = CreateResult(null, code, description);
      return Request.Serialize(jresult);
   }

   /// <summary>
   /// Private envelope types, serialized by the request context like any result.
   /// </summary>
   [Serializable, GardalorSerializable]
   private class JsonPrologue
   {
      public DateTime Timestamp { get; set; }

      public int ErrorCode { get; set; }

      public string Message { get; set; }
   }

   [Serializable, GardalorSerializable]
   private class JsonResult
   {
      public JsonPrologue Info { get; set; }

      public object Result { get; set; }
   }
}
