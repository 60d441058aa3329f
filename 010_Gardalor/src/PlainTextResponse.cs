/*
 * Plain-text response that writes a header block of UTC timestamp, numeric error code and message,
 * followed by a blank line and the body.
 */
using System;
using System.Net;
using System.Text;
using Gardalor.ClientServer.RawProcessors.ExternalCommands;

internal class PlainTextResponse : CommandResponse2
{
   public PlainTextResponse(Action<HttpStatusCode, string, string> httpResponse, RequestContext request)
      : base(httpResponse, request)
   {
   }

   protected override string ContentType
   {
      get { return "text/plain"; }
   }

   protected override string SerializeBody(object result)
   {
      // Success bodies are still serialized by the request context before being placed under the
      // header block.
      string msg = Request.Serialize(result);
      return FormatResponse(McOldLegacyStatusCode.Success, SuccessMessage, msg);
   }

   protected override string SerializeError(McOldLegacyStatusCode code, string description)
   {
      return FormatResponse(code, description);
   }

   private static string FormatResponse(McOldLegacyStatusCode code, string description, string body = "")
   {
      var sb = new StringBuilder();
      sb.AppendLine(string.Format("Timestamp: {0}", DateTime.UtcNow));
      sb.AppendLine(string.Format("Error code: {0}", (int) code));
      sb.AppendLine("Message: " + description);
      // Body-length counts UTF-8 bytes, not characters: a body of "é" reports 2. Errors pass an
      // empty body, so this line is left out for them.
      if (!string.IsNullOrEmpty(body))
      {
         int bodyLength = Encoding.UTF8.GetBytes(body).Length;
         sb.AppendLine(string.Format("Body-length: {0}", bodyLength));
      }

      sb.AppendLine();
      sb.AppendLine(body);
      return sb.ToString();
   }
}
