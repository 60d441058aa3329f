using System;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Rest;
using Gardalor.Rest.User;

/// <summary>
/// The server's REST API (/api/...): the resource that the path names (through the REST resolvers, every
/// IRestResourcesResolver service of the server's parts) answers the request's method as JSON, for the user
/// who asks and with the request's query line; a failure is answered with its status and an error body.
/// </summary>
[RawRequestProcessorRegInfo(RequestName = "api", NeedAuth = true, RequestProcessorType = typeof(ClientApiRequestProcessor))]
internal class ClientApiRequestProcessor : ClientApiHandler
{
    private readonly ResourceResolverProvider _resolverProvider;

    public ClientApiRequestProcessor(IServiceLocator services)
        : base(LoggerFactory.GetLogger("ClientApi"))
    {
        _resolverProvider = new ResourceResolverProvider(((ServiceContainer)services).MappedImplementationTypes
            .Where(typeof(IRestResourcesResolver).IsAssignableFrom).Select(type => (IRestResourcesResolver)services.GetService(type)).ToArray());
    }

    public override void ProcessRequest()
    {
        object result;
        try
        {
            RestResource resource = FindResource(_resolverProvider, Request.AbsolutePath);
            resource.UserInfo = CreateUserInfo(User);
            resource.QueryParameters = new QueryStringParameters(RawQueryLine());
            result = HandleRestMethod(resource);
        }
        catch (Exception ex)
        {
            result = HandleException(ex);
        }
        WriteResponse(result);
    }

    /// <summary>The query line's parameters as they came (QueryStringParameters decodes the values).</summary>
    private System.Collections.Generic.Dictionary<string, string> RawQueryLine()
    {
        var parameters = new System.Collections.Generic.Dictionary<string, string>();
        foreach (string parameter in Request.GetQuery().TrimStart('?').Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
        {
            int equals = parameter.IndexOf('=');
            parameters[equals < 0 ? parameter : parameter.Substring(0, equals)] = equals < 0 ? string.Empty : parameter.Substring(equals + 1);
        }
        return parameters;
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
