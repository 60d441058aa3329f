// The ONVIF event service's pull-point calls (the generated proxy was not in the sources), written
// from the plug-in's use: create a pull-point subscription, pull its messages, renew it. Mono's WCF
// client reads XmlSerializerFormat only on the operations, so each carries it.
using System;
using System.ServiceModel;
using System.Xml;
using System.Xml.Serialization;

namespace ParsecPlugin.Onvif.EventsCoreService
{
    internal static class EventsNamespaces
    {
        public const string Events = "http://www.onvif.org/ver10/events/wsdl";
        public const string Notification = "http://docs.oasis-open.org/wsn/b-2";
        public const string Addressing = "http://www.w3.org/2005/08/addressing";
    }

    [ServiceContract(Namespace = EventsNamespaces.Events)]
    public interface EventPortType
    {
        [OperationContract(Action = EventsNamespaces.Events + "/EventPortType/CreatePullPointSubscriptionRequest", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        CreatePullPointSubscriptionResponse CreatePullPointSubscription(CreatePullPointSubscriptionRequest request);
    }

    [ServiceContract(Namespace = EventsNamespaces.Events)]
    public interface PullPointSubscription
    {
        [OperationContract(Action = EventsNamespaces.Events + "/PullPointSubscription/PullMessagesRequest", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        PullMessagesResponse PullMessages(PullMessagesRequest request);
    }

    [ServiceContract(Namespace = EventsNamespaces.Notification)]
    public interface SubscriptionManager
    {
        [OperationContract(Action = EventsNamespaces.Notification + "/SubscriptionManager/RenewRequest", ReplyAction = "*"), XmlSerializerFormat(SupportFaults = true)]
        RenewResponse Renew(RenewRequest request);
    }

    [MessageContract(WrapperName = "CreatePullPointSubscription", WrapperNamespace = EventsNamespaces.Events, IsWrapped = true)]
    public class CreatePullPointSubscriptionRequest
    {
        /// <summary>An xs:duration, such as PT60S.</summary>
        [MessageBodyMember(Namespace = EventsNamespaces.Events, Order = 0)]
        public string InitialTerminationTime;
    }

    [MessageContract(WrapperName = "CreatePullPointSubscriptionResponse", WrapperNamespace = EventsNamespaces.Events, IsWrapped = true)]
    public class CreatePullPointSubscriptionResponse
    {
        [MessageBodyMember(Namespace = EventsNamespaces.Events, Order = 0)]
        public EndpointReferenceType SubscriptionReference;

        [MessageBodyMember(Namespace = EventsNamespaces.Notification, Order = 1)]
        public DateTime CurrentTime;

        [MessageBodyMember(Namespace = EventsNamespaces.Notification, Order = 2)]
        public DateTime TerminationTime;
    }

    [MessageContract(WrapperName = "PullMessages", WrapperNamespace = EventsNamespaces.Events, IsWrapped = true)]
    public class PullMessagesRequest
    {
        /// <summary>An xs:duration the service may wait for a message.</summary>
        [MessageBodyMember(Namespace = EventsNamespaces.Events, Order = 0)]
        public string Timeout;

        [MessageBodyMember(Namespace = EventsNamespaces.Events, Order = 1)]
        public int MessageLimit;
    }

    [MessageContract(WrapperName = "PullMessagesResponse", WrapperNamespace = EventsNamespaces.Events, IsWrapped = true)]
    public class PullMessagesResponse
    {
        [MessageBodyMember(Namespace = EventsNamespaces.Events, Order = 0)]
        public DateTime CurrentTime;

        [MessageBodyMember(Namespace = EventsNamespaces.Events, Order = 1)]
        public DateTime TerminationTime;

        [MessageBodyMember(Namespace = EventsNamespaces.Notification, Order = 2), XmlElement("NotificationMessage", Namespace = EventsNamespaces.Notification)]
        public NotificationMessageHolderType[] NotificationMessage;
    }

    [MessageContract(WrapperName = "Renew", WrapperNamespace = EventsNamespaces.Notification, IsWrapped = true)]
    public class RenewRequest
    {
        [MessageBodyMember(Namespace = EventsNamespaces.Notification, Order = 0)]
        public string TerminationTime;
    }

    [MessageContract(WrapperName = "RenewResponse", WrapperNamespace = EventsNamespaces.Notification, IsWrapped = true)]
    public class RenewResponse
    {
        [MessageBodyMember(Namespace = EventsNamespaces.Notification, Order = 0)]
        public DateTime TerminationTime;
    }

    [XmlType(Namespace = EventsNamespaces.Addressing)]
    public class EndpointReferenceType
    {
        public string Address { get; set; }
    }

    /// <summary>
    /// A notification: its topic, and in Message the event's own message element (tt:Message).
    /// </summary>
    [XmlType(Namespace = EventsNamespaces.Notification)]
    public class NotificationMessageHolderType
    {
        public TopicExpressionType Topic { get; set; }

        [XmlElement("Message")]
        public MessageContent MessageContent { get; set; }

        [XmlIgnore]
        public XmlElement Message => MessageContent?.Any;
    }

    [XmlType(Namespace = EventsNamespaces.Notification)]
    public class MessageContent
    {
        [XmlAnyElement]
        public XmlElement Any { get; set; }
    }

    /// <summary>A topic: its dialect and the topic path as text (Any[0].Value).</summary>
    [XmlType(Namespace = EventsNamespaces.Notification)]
    public class TopicExpressionType
    {
        [XmlAttribute]
        public string Dialect { get; set; }

        [XmlText, XmlAnyElement]
        public XmlNode[] Any { get; set; }
    }
}
