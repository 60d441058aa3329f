using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage which of these plan images it doesn't hold (a List of their ids).</summary>
    [Serializable, GardalorSerializable]
    public class GetNonExistedPlansRequest : ServerRequest
    {
        public GetNonExistedPlansRequest(ServerUrls serverUrls, AuthInfo authInfo, List<Guid> plansIds)
            : base(serverUrls, authInfo)
        {
            PlansIds = plansIds;
        }

        public List<Guid> PlansIds { get; set; }
    }
}
