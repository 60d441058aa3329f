namespace CalraTec {
    /// <summary>
    /// Subscription service contract.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace = "http://www.beltanosecurity.ru", ConfigurationName = "CalraTec.ILSubnetworkSubscribeService")]
    public interface ILSubnetworkSubscribeService
    {
        [System.ServiceModel.OperationContractAttribute(Action="http://www.beltanosecurity.ru/ILSubnetworkSubscribeService/ProcessSubnetworkStateChanged", ReplyAction="http://www.beltanosecurity.ru/ILSubnetworkSubscribeService/ProcessSubnetworkStateChanged" +
            "Response")]
        [System.ServiceModel.XmlSerializerFormatAttribute()]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessLevelSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsAccessPointBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsCustomizableDayBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsEmployeeSlimBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AcsScheduleBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(CardTypeSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(UserPassEditorSaveData))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(ISS_Entity_Base))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(AddFieldInfo))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(DriverEventNotification))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(LStateBase))]
        [System.ServiceModel.ServiceKnownTypeAttribute(typeof(WorkZonesAccessPointBase))]
        void ProcessSubnetworkStateChanged(string subnetworkId);

        [System.ServiceModel.OperationContractAttribute(Action="http://www.beltanosecurity.ru/ILSubnetworkSubscribeService/ProcessSubnetworkStateChanged", ReplyAction="http://www.beltanosecurity.ru/ILSubnetworkSubscribeService/ProcessSubnetworkStateChanged" +
            "Response")]
        System.Threading.Tasks.Task ProcessSubnetworkStateChangedAsync(string subnetworkId);
    }
}
