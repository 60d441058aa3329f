using System;

namespace Gardalor.Archiving
{
    /// <summary>A stored fragment's time range.</summary>
    [Serializable, GardalorSerializable]
    public class ArchiveTimeRange
    {
        private readonly Guid _fragmentId;
        private readonly DateTime _beginTime;
        private readonly DateTime _endTime;

        public ArchiveTimeRange(Guid fragmentId, DateTime beginTime, DateTime endTime)
        {
            _fragmentId = fragmentId;
            _beginTime = beginTime;
            _endTime = endTime;
        }

        public Guid GetFragmentId()
        {
            return _fragmentId;
        }

        public DateTime GetBeginTime()
        {
            return _beginTime;
        }

        public DateTime GetEndTime()
        {
            return _endTime;
        }
    }
}
