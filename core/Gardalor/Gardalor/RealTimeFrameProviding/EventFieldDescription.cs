using System.Reflection;

namespace Gardalor.RealTimeFrameProviding
{
    /// <summary>
    /// One field of an event type.
    /// </summary>
    public class EventFieldDescription
    {
        public EventFieldDescription(FieldInfo fieldInfo)
        {
            FieldInfo = fieldInfo;
        }

        public FieldInfo FieldInfo { get; }

        public string Name
        {
            get { return FieldInfo.Name; }
        }
    }
}
