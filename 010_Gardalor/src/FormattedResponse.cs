/*
 * Formatted response for clients asking for XML or JSON. It serializes through the request context
 * and uses whatever content type that context reports.
 */
using System;
using System.Net;
using Gardalor.ClientServer.RawProcessors.ExternalCommands;

internal class FormattedResponse : CommandResponse2
{
   public FormattedResponse(Action<HttpStatusCode, string, string> httpResponse, RequestContext request)
      : base(httpResponse, request)
   {
   }

   protected override string ContentType
   {
      get { return Request.ContentType; }
   }

   protected override string SerializeBody(object result)
   {
      // A null result still produces a body: a Response carrying the success code and success
      // message.
      if (result == null)
      {
         result = new Response
         {
            Code = (int) McOldLegacyStatusCode.Success,
            Message = SuccessMessage
         };
      }

      return Request.Serialize(result);
   }

   protected override string SerializeError(McOldLegacyStatusCode code, string description)
   {
      var response = new Response
      {
         Code = (int)code,
         Message = description
      };
      return Request.Serialize(response);
   }
}
