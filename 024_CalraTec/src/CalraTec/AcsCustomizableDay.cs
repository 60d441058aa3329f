using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace CalraTec
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAcsCustomDay", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAcsCustomDayRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public DateTime date;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public AcsCustomizableDayType dayType;

        public AddAcsCustomDayRequest()
        {
        }

        public AddAcsCustomDayRequest(string name, DateTime date, AcsCustomizableDayType dayType)
        {
            this.name = name;
            this.date = date;
            this.dayType = dayType;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAcsCustomDayResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAcsCustomDayResponse
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public AcsCustomDay AddAcsCustomDayResult;

        public AddAcsCustomDayResponse()
        {
        }

        public AddAcsCustomDayResponse(AcsCustomDay AddAcsCustomDayResult)
        {
            this.AddAcsCustomDayResult = AddAcsCustomDayResult;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAcsWorkDayWithTransfer", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAcsWorkDayWithTransferRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        public DateTime date;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public DateTime transferedDate;

        public AddAcsWorkDayWithTransferRequest()
        {
        }

        public AddAcsWorkDayWithTransferRequest(string name, DateTime date, DateTime transferedDate)
        {
            this.name = name;
            this.date = date;
            this.transferedDate = transferedDate;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAcsWorkDayWithTransferResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAcsWorkDayWithTransferResponse
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public AcsWorkDayWithTransfer AddAcsWorkDayWithTransferResult;

        public AddAcsWorkDayWithTransferResponse()
        {
        }

        public AddAcsWorkDayWithTransferResponse(AcsWorkDayWithTransfer AddAcsWorkDayWithTransferResult)
        {
            this.AddAcsWorkDayWithTransferResult = AddAcsWorkDayWithTransferResult;
        }
    }
    
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveAcsCustomDay", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveAcsCustomDayRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public DateTime date;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public AcsCustomizableDayType dayType;

        public SaveAcsCustomDayRequest()
        {
        }

        public SaveAcsCustomDayRequest(string id, string name, DateTime date, AcsCustomizableDayType dayType)
        {
            this.id = id;
            this.name = name;
            this.date = date;
            this.dayType = dayType;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveAcsWorkDayWithTransfer", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveAcsWorkDayWithTransferRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        public DateTime date;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        public DateTime transferedDate;

        public SaveAcsWorkDayWithTransferRequest()
        {
        }

        public SaveAcsWorkDayWithTransferRequest(string id, string name, DateTime date, DateTime transferedDate)
        {
            this.id = id;
            this.name = name;
            this.date = date;
            this.transferedDate = transferedDate;
        }
    }
}
