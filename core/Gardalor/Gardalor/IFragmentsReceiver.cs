using System;
using System.Collections.Generic;
using Gardalor.Archiving;

namespace Gardalor
{
    /// <summary>Gives the recorded fragments of a source within a time range.</summary>
    public interface IFragmentsReceiver
    {
        List<VideoFragment> GetOriginalFragments(Guid srcId, DateTime fromTime, DateTime toTime, int maxObjectsNum, AuthInfo authInfo);
    }
}
