/*
 * Creates interactive search tasks for servers: the CreateRequest override looks up the server id
 * in the multi-server configuration and pairs the found server with the search parameters in a new
 * InteractiveSearchTask.
 */
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using InteractiveSearch.Common.CrossCameraTracking;
using System;

/// <summary>
/// That class creates interactive search tasks for the servers
/// </summary>
class InteractiveSearchWorker2 : InteractiveSearchBase
{
    /// <summary>
    /// Kept here as well as passed to the base constructor, so that CreateRequest can look up
    /// servers by id.
    /// </summary>
    private readonly Gardalor.Config.IMultiServerConfigReader _multiServerConfigReader;

    public InteractiveSearchWorker2(_jM4aDSeayWrKPWcBt6LaMxYiL4V frameDecodingService, IMultiServerConfigReader multiServerConfigReader, Guid serverId, DataQueue<DataWithReqId> resQueue) : base(frameDecodingService, multiServerConfigReader, serverId, resQueue)
    {
        _multiServerConfigReader = multiServerConfigReader;
    }

    protected override ISearchTask CreateRequest(Gardalor.Archiving.InteractiveSearch.InteractiveSearchParams searchParams, Guid serverId)
    {
        SecServer server = _multiServerConfigReader.FindServer(serverId);

        return new InteractiveSearchTask(searchParams, server);
    }
}
