using System;
using Gardalor.Archiving;

namespace Gardalor.ClientServer
{
    /// <summary>Searches a server's event archive; the answer is a FindSpecialEventsResult.</summary>
    [Serializable, GardalorSerializable]
    public class SpecialEventsRequest : Request
    {
        public SpecialEventsRequest(ServerUrls serverUrls, SpecialEventsSearchParams searchParams, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            SearchParams = searchParams;
        }

        public SpecialEventsSearchParams SearchParams { get; set; }
    }
}
