/*
 * Contract that builds an IRequestProcessor for a request, given the client it should use.
 */
using Gardalor;
using Gardalor.MessengerBotIntegration.DataTransferObject;

public interface ISmartAssistantRequestHandler : IService
{
    IRequestProcessor CreateRequestProcessor(SmartAssistantRequest request, ISmartAssistantClient clientProvider);
}
