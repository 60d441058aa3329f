/*
 * Queries every configured server in parallel for its server information and gathers the replies
 * into one list. Each ServerUrls entry gets its own task in a TaskAggregator, and the tasks add
 * their results to a ConcurrentBag, so the returned order need not match the order of the URL
 * list. An exception caught here is logged and turns into an empty list.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Util;

public class ServerInfoCollector : global::Gardalor.IService
  , FrameDecoderKey
{
  private readonly IServerUrlsSet _serverUrlsSet;

  public ServerInfoCollector(IServerUrlsSet serverUrlsSet)
  {
    this._serverUrlsSet = serverUrlsSet;
  }

  public async global::System.Threading.Tasks.Task<List<ServerInfoEx>> GetServerInfosOutputAsync()
  {
    try
    {
      // When this call yields null, no server is queried and the caller gets an empty list.
      if (_ENC8Itq5yl5UOpNDBLOI8ARtUxk._TyIdcnBdNb8juYyXsQkP3VaSVAdb() == null)
      {
        return new List<ServerInfoEx>();
      }
      ConcurrentBag<ServerInfoEx> serverInfos = new ConcurrentBag<ServerInfoEx>();
      TaskAggregator aggregator = new TaskAggregator();
      foreach (ServerUrls serverUrls in this._serverUrlsSet.GetServerUrlsList())
      {
        aggregator.StartNew("ReceiveServerInfosEx Task", delegate
        {
          ServerInfoEx serverInfo = this.ReceiveServerInfo(serverUrls);
          serverInfos.Add(serverInfo);
        });
      }
      await aggregator.WhenAll();
      return serverInfos.ToList<ServerInfoEx>();
    }
    catch (global::System.Exception ev)
    {
      ErrorLogger.LogException(ev, "Error when receiving server information.");
    }
    return new List<ServerInfoEx>();
  }

  private ServerInfoEx ReceiveServerInfo(ServerUrls serverUrls)
  {
    // The 'as' cast gives null for any reply that is not a ServerInfoEx, and that null is still
    // added to the results.
    return ArchiveConnection.ExecuteRequest(new ServerInfoRequest(serverUrls)) as ServerInfoEx;
  }
}
