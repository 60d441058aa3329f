using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request for one object, named by its id (Guid.Empty where the request names none); a
    /// SingleObjectRequestProcessor answers it.
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class SingleObjectRequest : ServerRequest
    {
        protected SingleObjectRequest(ServerUrls serverUrls, Guid objectId, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
            ObjectId = objectId;
        }

        public Guid ObjectId { get; set; }
    }
}
