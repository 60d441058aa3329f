using System;
using System.Text.RegularExpressions;
using Gardalor;
using Gardalor.Rest;

namespace FaceRecognition.Server.Rest
{
    /// <summary>
    /// The face module API among the server's REST resources: /api/faces (a module's persons) and
    /// /api/faces-groups (its groups), each with /{id} for one of them; every other path is left to
    /// other resolvers.
    /// </summary>
    public class FacesRestResourcesResolver : IService, IRestResourcesResolver
    {
        private static readonly Regex ResourcePath = new Regex(@"^/api/(?<collection>faces|faces-groups)(/(?<id>[^/]+))?/?$");

        private readonly IPluginsConfigReader _config;

        public FacesRestResourcesResolver(IPluginsConfigReader config)
        {
            _config = config;
        }

        public bool TryResolveResourceByResourcePath(string restResourcePath, out RestResource restResource)
        {
            restResource = null;
            Match match = ResourcePath.Match(restResourcePath);
            Guid id = Guid.Empty;
            if (!match.Success || (match.Groups["id"].Success && !Guid.TryParse(match.Groups["id"].Value, out id)))
            {
                return false;
            }

            Guid? resourceId = match.Groups["id"].Success ? id : (Guid?)null;
            restResource = match.Groups["collection"].Value == "faces"
                ? new FacesResource(_config, resourceId)
                : (RestResource)new FacesGroupsResource(_config, resourceId);
            return true;
        }
    }
}
