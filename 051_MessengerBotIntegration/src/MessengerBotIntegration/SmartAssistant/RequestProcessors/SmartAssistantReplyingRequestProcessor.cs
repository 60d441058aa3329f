/*
 * Base for Smart Assistant requests that expect a reply. The incoming parameters are checked
 * against a JSON schema generated from TRequestParams, deserialized, and handed to the subclass's
 * ProcessRequestAsync. The result is then serialized and sent through the Smart Assistant client
 * under the same RequestId. Schema failures and exceptions are answered too, as PayloadWrapper
 * error payloads. The second class adapts this for requests without parameters.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestParameters;
using MessengerBotIntegration.SmartAssistant.Types;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Schema;

namespace MessengerBotIntegration.SmartAssistant.RequestProcessors
{
  internal abstract class SmartAssistantReplyingRequestProcessor<TRequestParams, TResponse> : RequestProcessorBase
  {
    private readonly ISmartAssistantClient _smartAssistantConnection;

    protected abstract Task<TResponse> ProcessRequestAsync(TRequestParams request);

    protected SmartAssistantReplyingRequestProcessor(ISmartAssistantClient smartAssistantConnection, SmartAssistantRequest smartAssistantRequest) : base(
      smartAssistantRequest)
    {
      _smartAssistantConnection = smartAssistantConnection;
    }

    public override async Task ProcessRequestAsync()
    {
      TResponse response;

      try
      {
        // The schema is built from the parameter type on every call. A parameters object that
        // fails it is answered with 400 and never reaches the subclass.
        var jSchema = new JsonSchemaGenerator().Generate(typeof(TRequestParams));

        // Example: if Parameters is a JSON array, JObject.Parse throws. The catch then sends a 500
        // reply carrying the parse message and rethrows the exception.
        var deserializedParams = JObject.Parse(DataTransferObject.Parameters.ToString());

        if (!deserializedParams.IsValid(jSchema))
        {
          var ex = new JsonSchemaException($"request json is not valid: expected request type: {typeof(TRequestParams)}");
          var errorPayload = CreateErrorResponse(DataTransferObject, HttpStatusCode.BadRequest, ex);

          await _smartAssistantConnection.HandleServerResponseAsync(errorPayload);

          return;
        }

        var request = deserializedParams.ToObject<TRequestParams>();

        response = await ProcessRequestAsync(request);
      }
      catch (Exception ex)
      {
        var errorPayload = CreateErrorResponse(DataTransferObject, HttpStatusCode.InternalServerError, ex);

        await _smartAssistantConnection.HandleServerResponseAsync(errorPayload);

        // Rethrowing after the reply passes the failure on to the caller of ProcessRequestAsync
        // and skips the success path below.
        throw;
      }

      // Serialization and sending sit outside the try, so failures here propagate without an error
      // reply.
      var payload = JsonConvert.SerializeObject(response);

      var serverResponse = new ServerResponse() {RequestId = DataTransferObject.RequestId, ResponsePayload = payload};

      await _smartAssistantConnection.HandleServerResponseAsync(serverResponse);
    }

    private ServerResponse CreateErrorResponse(SmartAssistantRequest request, HttpStatusCode code, Exception ex)
    {
      var errorPayload = JsonConvert.SerializeObject(new PayloadWrapper() { Code = code, ErrorMessage = ex.Message });

      return new ServerResponse() { RequestId = request.RequestId, ResponsePayload = errorPayload };
    }
  }

  internal abstract class SmartAssistantReplyingRequestProcessor<TResponse> : SmartAssistantReplyingRequestProcessor<EmptyRequestParameters, TResponse>
  {
    protected abstract Task<TResponse> ProcessRequestAsync();

    protected SmartAssistantReplyingRequestProcessor(ISmartAssistantClient smartAssistantConnection, SmartAssistantRequest smartAssistantRequest)
      : base(smartAssistantConnection, smartAssistantRequest)
    {
    }

    /// <summary>
    /// Parameterless requests are still validated against EmptyRequestParameters, and the
    /// deserialized object is then discarded.
    /// </summary>
    protected override Task<TResponse> ProcessRequestAsync(EmptyRequestParameters request)
    {
      return ProcessRequestAsync();
    }
  }
}
