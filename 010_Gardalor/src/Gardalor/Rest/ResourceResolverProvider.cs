using System.Collections.Generic;

namespace Gardalor.Rest
{
    /// <summary>The resolvers of the server's REST resources, tried in order.</summary>
    public class ResourceResolverProvider
    {
        public ResourceResolverProvider(params IRestResourcesResolver[] resolvers)
        {
            Resolvers = resolvers;
        }

        public IEnumerable<IRestResourcesResolver> Resolvers { get; }
    }
}
