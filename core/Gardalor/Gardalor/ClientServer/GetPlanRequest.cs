using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Asks the config storage for a plan image (answer: the image bytes).</summary>
    [Serializable, GardalorSerializable]
    public class GetPlanRequest : Request
    {
        public GetPlanRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid planId)
            : base(serverUrls, authInfo)
        {
            PlanId = planId;
        }

        public Guid PlanId { get; }
    }
}
