using System;
using Gardalor.Config;
using ConfigStorage.Rest.Configure.Objects.System;

/// <summary>Gives the config's servers to /configure/servers (RestSubsystemRoleHelper does it).</summary>
internal interface IRestSecServerDataProvider
{
    RestServer ToRestServer(CommonConfig config, Guid serverId);
}
