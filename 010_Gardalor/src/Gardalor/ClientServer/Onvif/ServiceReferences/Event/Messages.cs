// The messages and faults that the ONVIF event contracts (event port, pull point, subscription manager,
// notification producer and consumer) name, in the namespaces of their schemas; no service answers
// them here, so they have no members.
namespace Gardalor.ClientServer.Onvif.ServiceReferences.Event
{
    public class Capabilities { }
    public class CreatePullPointRequest { }
    public class CreatePullPointResponse1 { }
    public class CreatePullPointSubscriptionRequest { }
    public class CreatePullPointSubscriptionResponse { }
    public class DestroyPullPointRequest { }
    public class DestroyPullPointResponse1 { }
    public class ExtensibleDocumented { }
    public class GetCurrentMessageRequest { }
    public class GetCurrentMessageResponse1 { }
    public class GetEventPropertiesRequest { }
    public class GetEventPropertiesResponse { }
    public class GetMessagesRequest { }
    public class GetMessagesResponse1 { }
    public class Notify1 { }
    public class PauseSubscriptionRequest { }
    public class PauseSubscriptionResponse1 { }
    public class PullMessagesRequest { }
    public class PullMessagesResponse { }
    public class RenewRequest { }
    public class RenewResponse1 { }
    public class ResumeSubscriptionRequest { }
    public class ResumeSubscriptionResponse1 { }
    public class SeekRequest { }
    public class SeekResponse { }
    public class SubscribeRequest { }
    public class SubscribeResponse1 { }
    public class UnsubscribeRequest { }
    public class UnsubscribeResponse1 { }
}

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Event.docs.oasisopen.org.wsn.b2
{
    public class InvalidFilterFaultType { }
    public class InvalidMessageContentExpressionFaultType { }
    public class InvalidProducerPropertiesExpressionFaultType { }
    public class InvalidTopicExpressionFaultType { }
    public class MultipleTopicsSpecifiedFaultType { }
    public class NoCurrentMessageOnTopicFaultType { }
    public class NotifyMessageNotSupportedFaultType { }
    public class PauseFailedFaultType { }
    public class ResumeFailedFaultType { }
    public class SubscribeCreationFailedFaultType { }
    public class TopicExpressionDialectUnknownFaultType { }
    public class TopicNotSupportedFaultType { }
    public class UnableToCreatePullPointFaultType { }
    public class UnableToDestroyPullPointFaultType { }
    public class UnableToDestroySubscriptionFaultType { }
    public class UnableToGetMessagesFaultType { }
    public class UnacceptableInitialTerminationTimeFaultType { }
    public class UnacceptableTerminationTimeFaultType { }
    public class UnrecognizedPolicyRequestFaultType { }
    public class UnsupportedPolicyRequestFaultType { }
}

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Event.docs.oasisopen.org.wsrf.r2
{
    public class ResourceUnknownFaultType { }
}

namespace Gardalor.ClientServer.Onvif.ServiceReferences.Event.www.onvif.org.ver10.events.wsdl
{
    public class PullMessagesFaultResponse { }
}
