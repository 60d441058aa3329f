using Gardalor.Rest.Exceptions;
using Gardalor.Rest.User;

namespace Gardalor.Rest
{
    /// <summary>
    /// A resource of the server's REST API (/api/...): GET answers its description; a method the
    /// resource doesn't offer is answered as not found. UserInfo is the user who asks, QueryParameters
    /// the parameters of the request's query line.
    /// </summary>
    public abstract class RestResource
    {
        public UserInfo UserInfo { get; set; }

        public IRestQueryLineParameters QueryParameters { get; set; }

        public virtual object GetDescription()
        {
            throw new RestNotFoundException();
        }

        public virtual object Get()
        {
            return GetDescription();
        }

        public virtual object Post(string requestBody)
        {
            throw new RestNotFoundException();
        }

        public virtual object Put(string requestBody)
        {
            throw new RestNotFoundException();
        }

        public virtual void Delete()
        {
            throw new RestNotFoundException();
        }
    }
}
