using System;
using System.Collections.Generic;

namespace Gardalor.ClientServer.Rest.Channels.JsonObjects
{
    /// <summary>The answer to a POST: the ids of the objects it created.</summary>
    public class RestObjectsCreated
    {
        public RestObjectsCreated(List<Guid> ids)
        {
            Ids = ids;
        }

        public List<Guid> Ids { get; }
    }
}
