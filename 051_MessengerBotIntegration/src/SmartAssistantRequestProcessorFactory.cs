using System;
using Gardalor;
using Gardalor.Config;
using Gardalor.MessengerBotIntegration.DataTransferObject;
using MessengerBotIntegration.SmartAssistant.RequestProcessors;

/// <summary>Creates the processor of an assistant request by its type (HttpActionOrders), case aside.</summary>
internal class SmartAssistantRequestProcessorFactory : IService, ISmartAssistantRequestHandler
{
    private readonly ISessionContextProvider _faceDataProviderResolver;
    private readonly IConfigProvider _multiServerConfigProvider;
    private readonly IAuthorizator _authorizator;
    private readonly IMobilePushSender _mobilePushSender;
    private readonly PersonNotificationService _personNotificationService;
    private readonly IQueueClientProvider _queueClientProvider;

    public SmartAssistantRequestProcessorFactory(ISessionContextProvider faceDataProviderResolver, IConfigProvider multiServerConfigProvider,
        IAuthorizator authorizator, IMobilePushSender mobilePushSender, PersonNotificationService personNotificationService,
        IQueueClientProvider queueClientProvider)
    {
        _faceDataProviderResolver = faceDataProviderResolver;
        _multiServerConfigProvider = multiServerConfigProvider;
        _authorizator = authorizator;
        _mobilePushSender = mobilePushSender;
        _personNotificationService = personNotificationService;
        _queueClientProvider = queueClientProvider;
    }

    public IRequestProcessor CreateRequestProcessor(SmartAssistantRequest request, ISmartAssistantClient clientProvider)
    {
        switch ((request.Type ?? string.Empty).ToLowerInvariant())
        {
            case HttpActionOrders.SystemInfoCommand:
                return new SystemDiagnocticInfoRequestProcessor(clientProvider, request, _multiServerConfigProvider, _authorizator);
            case HttpActionOrders.GetFacesCommand:
                return new GetPersonsRequestProcessor(_faceDataProviderResolver, request, clientProvider);
            case HttpActionOrders.GetPersonsByNameActionOrder:
                return new GetPersonsByNameRequestProcessor(_faceDataProviderResolver, request, clientProvider);
            case HttpActionOrders.GetFaceCommand:
                return new GetPersonRequestProcessor(_faceDataProviderResolver, request, clientProvider);
            case HttpActionOrders.AddFaceCommand:
                return new AddPersonToDbRequestProcessor(_faceDataProviderResolver, request, clientProvider);
            case HttpActionOrders.DeleteFaceCommand:
                return new DeletePersonFromDbRequestProcessor(_faceDataProviderResolver, request, clientProvider);
            case HttpActionOrders.GetGroupsCommand:
                return new GetGroupsRequestProcessor(_faceDataProviderResolver, request, clientProvider);
            case HttpActionOrders.GetGroupsByIdActionOrder:
                return new GetGroupRequestProcessor(_faceDataProviderResolver, request, clientProvider);
            case HttpActionOrders.GetQueuesActionOrder:
                return new GetQueuesRequestProcessor(_queueClientProvider, request, clientProvider);
            case HttpActionOrders.SendPushNotificationsCommand:
                return new SendPushNotificationsRequestProcessor(_mobilePushSender, request);
            case HttpActionOrders.TargetPersonSeenSubscriptionOrder:
                _personNotificationService.NotificationHandler = clientProvider;
                return new FaceComeSubscriptionRequestProcessor(_personNotificationService, request);
            default:
                throw new ArgumentOutOfRangeException(nameof(request), "Unknown assistant request type " + request.Type);
        }
    }
}
