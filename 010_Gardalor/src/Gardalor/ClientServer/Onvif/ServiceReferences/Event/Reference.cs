namespace Gardalor.ClientServer.Onvif.ServiceReferences.Event {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://docs.oasis-open.org/wsn/bw-2", ConfigurationName="PausableSubscriptionManager")]
    internal interface PausableSubscriptionManager {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/RenewReque" +
            "st")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsrf.r2.ResourceUnknownFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/RenewReques" +
            "t", Name="ResourceUnknownFault", Namespace="http://docs.oasis-open.org/wsrf/r-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsn.b2.UnacceptableTerminationTimeFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/RenewReques" +
            "t", Name="UnacceptableTerminationTimeFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        RenewResponse1 Renew(RenewRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/Unsubscri" +
            "beRequest")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsrf.r2.ResourceUnknownFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/Unsubscri" +
            "beRequest", Name="ResourceUnknownFault", Namespace="http://docs.oasis-open.org/wsrf/r-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsn.b2.UnableToDestroySubscriptionFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/Unsubscri" +
            "beRequest", Name="UnableToDestroySubscriptionFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        UnsubscribeResponse1 Unsubscribe(UnsubscribeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/PauseSubsc" +
            "riptionRequest")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsrf.r2.ResourceUnknownFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/PauseSubsc" +
            "riptionRequest", Name="ResourceUnknownFault", Namespace="http://docs.oasis-open.org/wsrf/r-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsn.b2.PauseFailedFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/PauseSubsc" +
            "riptionRequest", Name="PauseFailedFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        PauseSubscriptionResponse1 PauseSubscription(PauseSubscriptionRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/ResumeSubs" +
            "criptionRequest")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsrf.r2.ResourceUnknownFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/ResumeSubs" +
            "criptionRequest", Name="ResourceUnknownFault", Namespace="http://docs.oasis-open.org/wsrf/r-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsn.b2.ResumeFailedFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PausableSubscriptionManager/ResumeSubs" +
            "criptionRequest", Name="ResumeFailedFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        ResumeSubscriptionResponse1 ResumeSubscription(ResumeSubscriptionRequest request);
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://docs.oasis-open.org/wsn/bw-2", ConfigurationName="PullPoint")]
    internal interface PullPoint {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/PullPoint/GetMessagesRequest")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsn.b2.UnableToGetMessagesFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PullPoint/GetMessagesRequest", Name="UnableToGetMessagesFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsrf.r2.ResourceUnknownFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PullPoint/GetMessagesRequest", Name="ResourceUnknownFault", Namespace="http://docs.oasis-open.org/wsrf/r-2")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        GetMessagesResponse1 GetMessages(GetMessagesRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/PullPoint/DestroyPullPointRequest")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsn.b2.UnableToDestroyPullPointFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PullPoint/DestroyPullPointRequest", Name="UnableToDestroyPullPointFault", Namespace="http://docs.oasis-open.org/wsn/b-2")]
        [System.ServiceModel.FaultContractAttribute(typeof(ServiceReferences.Event.docs.oasisopen.org.wsrf.r2.ResourceUnknownFaultType), Action="http://docs.oasis-open.org/wsn/bw-2/PullPoint/DestroyPullPointRequest", Name="ResourceUnknownFault", Namespace="http://docs.oasis-open.org/wsrf/r-2")]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        DestroyPullPointResponse1 DestroyPullPoint(DestroyPullPointRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://docs.oasis-open.org/wsn/bw-2/PullPoint/Notify", IsOneWay=true)]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ExtensibleDocumented))]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        void Notify(Notify1 request);
    }
}
