using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Rest;
using Gardalor.Rest.User;

/// <summary>
/// The server's REST API (/api/...): the resource that the path names (through the REST resolvers)
/// answers the request's method as JSON, for the user who asks; a failure is answered with its status
/// and an error body.
/// </summary>
[RawRequestProcessorRegInfo(RequestName = "api", NeedAuth = true, RequestProcessorType = typeof(ClientApiRequestProcessor))]
internal class ClientApiRequestProcessor : ClientApiHandler
{
    private readonly ResourceResolverProvider _resolverProvider;

    public ClientApiRequestProcessor(IRestResourcesResolver resourcesResolver)
        : base(LoggerFactory.GetLogger("ClientApi"))
    {
        _resolverProvider = new ResourceResolverProvider(resourcesResolver);
    }

    public override void ProcessRequest()
    {
        object result;
        try
        {
            RestResource resource = FindResource(_resolverProvider, Request.AbsolutePath);
            resource.UserInfo = CreateUserInfo(User);
            result = HandleRestMethod(resource);
        }
        catch (Exception ex)
        {
            result = HandleException(ex);
        }
        WriteResponse(result);
    }

    /// <summary>The user's name and rights; the system account (no user of the config) may configure.</summary>
    private static UserInfo CreateUserInfo(User user)
    {
        if (user == null)
        {
            return new UserInfo { Name = string.Empty, Rights = new UserRights { CanConfigure = true } };
        }
        return new UserInfo
        {
            Name = user.Name,
            Rights = new UserRights
            {
                CanConfigure = user.Group.CanConfigure,
                CanAccessEditingAnalystPlugins = user.Group.CanAccessEditingAnalystPluginsInClient,
                ForbiddenAnaliticModules = user.Group.ForbiddenAnaliticModules
            }
        };
    }
}
