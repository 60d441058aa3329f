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
    [MessageContract(WrapperName = "SaveAcsMultiDaySchedule", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveAcsMultiDayScheduleRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string comment;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
        public RGDayIntervals[] dayIntervals;

        public SaveAcsMultiDayScheduleRequest()
        {
        }

        public SaveAcsMultiDayScheduleRequest(string id, string name, string comment, RGDayIntervals[] dayIntervals)
        {
            this.id = id;
            this.name = name;
            this.comment = comment;
            this.dayIntervals = dayIntervals;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveAcsWeekSchedule", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveAcsWeekScheduleRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        public string id;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlElement(IsNullable = true)]
        public string comment;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 3)]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
        public AcsWeekSlim[] weeks;

        public SaveAcsWeekScheduleRequest()
        {
        }

        public SaveAcsWeekScheduleRequest(string id, string name, string comment, AcsWeekSlim[] weeks)
        {
            this.id = id;
            this.name = name;
            this.comment = comment;
            this.weeks = weeks;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "SaveAcsWeekScheduleResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class SaveAcsWeekScheduleResponse
    {

        public SaveAcsWeekScheduleResponse()
        {
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAcsWeekSchedule", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAcsWeekScheduleRequest
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public string name;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 1)]
        [XmlElement(IsNullable = true)]
        public string comment;

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 2)]
        [XmlArray(IsNullable = true)]
        [XmlArrayItem(Namespace = "http://schemas.datacontract.org/2004/07/SyteLin.RusGuard.DAL.Entities.Entity.ACS.Schedule")]
        public AcsWeekSlim[] weeks;

        public AddAcsWeekScheduleRequest()
        {
        }

        public AddAcsWeekScheduleRequest(string name, string comment, AcsWeekSlim[] weeks)
        {
            this.name = name;
            this.comment = comment;
            this.weeks = weeks;
        }
    }

    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "AddAcsWeekScheduleResponse", WrapperNamespace = "http://www.rusguardsecurity.ru", IsWrapped = true)]
    public class AddAcsWeekScheduleResponse
    {

        [MessageBodyMember(Namespace = "http://www.rusguardsecurity.ru", Order = 0)]
        [XmlElement(IsNullable = true)]
        public AcsWeekScheduleFull AddAcsWeekScheduleResult;

        public AddAcsWeekScheduleResponse()
        {
        }

        public AddAcsWeekScheduleResponse(AcsWeekScheduleFull AddAcsWeekScheduleResult)
        {
            this.AddAcsWeekScheduleResult = AddAcsWeekScheduleResult;
        }
    }
}
