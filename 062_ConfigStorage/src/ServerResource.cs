/*
 * Returns servers in REST form: all of them when no server ID was given, otherwise the one
 * matching the ID.
 */
using System;
using System.Linq;
using Gardalor.Config;
using Gardalor.Rest.Exceptions;
using ConfigStorage.Rest.Configure.Objects.System;

internal class ServerResource : RestResourceBase
{
	public ServerResource(Guid serverId, IRestSecServerDataProvider restSecServerDataProvider)
	{
		this._serverId = serverId;
		this._restSecServerDataProvider = restSecServerDataProvider;
	}

	public override object Get(CommonConfig config)
	{
		if (this._serverId == Guid.Empty)
		{
			// An empty ID means the collection, so every configured server is converted instead of
			// being reported missing.
			return config.Servers.Select((SecServer server) => this._restSecServerDataProvider.ToRestServer(config, server.Id)).ToList<RestServer>();
		}
		// A non-empty ID that matches no server gives not found.
		if (config.GetServer(this._serverId) == null)
		{
			throw new RestNotFoundException();
		}
		return this._restSecServerDataProvider.ToRestServer(config, this._serverId);
	}

	private readonly Guid _serverId;

	private readonly IRestSecServerDataProvider _restSecServerDataProvider;
}
