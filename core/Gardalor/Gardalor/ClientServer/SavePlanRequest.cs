using System;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace Gardalor.ClientServer
{
    /// <summary>Stores a plan image in the config storage.</summary>
    [Serializable, GardalorSerializable]
    public class SavePlanRequest : Request
    {
        public SavePlanRequest(ServerUrls serverUrls, AuthInfo authInfo, Guid planId, byte[] dataArray)
            : base(serverUrls, authInfo)
        {
            PlanId = planId;
            DataArray = dataArray;
        }

        public Guid PlanId { get; }

        public byte[] DataArray { get; }
    }
}
