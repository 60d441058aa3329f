using System.CodeDom.Compiler;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Xml.Serialization;

namespace CalraTec
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [ServiceContract(Namespace = "http://www.rusguardsecurity.ru", ConfigurationName = "CalraTec.ILMonitoringService")]
    public interface ILMonitoringService
    {
        [ServiceKnownType(typeof(AcsAccessPointBase))]
        [ServiceKnownType(typeof(AcsAccessLevelSlimBase))]
        [ServiceKnownType(typeof(AcsEmployeeSlimBase))]
        [ServiceKnownType(typeof(AcsCustomizableDayBase))]
        [ServiceKnownType(typeof(AcsScheduleBase))]
        [ServiceKnownType(typeof(CardTypeSaveInfo))]
        [ServiceKnownType(typeof(PhotoidentificationPersonalDataSaveInfo))]
        [ServiceKnownType(typeof(AddFieldInfo))]
        [ServiceKnownType(typeof(UserPassEditorSaveData))]
        [ServiceKnownType(typeof(ISS_Entity_Base))]
        [ServiceKnownType(typeof(DriverEventNotification))]
        [ServiceKnownType(typeof(LStateBase))]
        [ServiceKnownType(typeof(WorkZonesAccessPointBase))]
        [XmlSerializerFormat]
        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILMonitoringService/Ping", ReplyAction = "http://www.rusguardsecurity.ru/ILMonitoringService/PingResponse")]
        void Ping();

        [OperationContract(Action = "http://www.rusguardsecurity.ru/ILMonitoringService/Ping", ReplyAction = "http://www.rusguardsecurity.ru/ILMonitoringService/PingResponse")]
        Task PingAsync();
    }
}
