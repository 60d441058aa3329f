/*
 * Declares an internal dispatch contract, derived from IService, whose single operation receives a
 * request together with the result, context and session objects passed in by the caller.
 */
using System.Security.Principal;
using System.ServiceModel;

using Gardalor;
using Gardalor.ClientServer.RemoteClientControl;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using Gardalor.ClientServer.Videowall;
using Gardalor.Musical;
using Gardalor.Server;
using Gardalor.Config.Configuring.Common;
using ConfigStorage.ConfigAttaching;
using Gardalor.GardalorLicenses;

using LoopServerLib.ServerAttaching;

using ConfigStorage.Common;

internal interface IDispatchService : IService
{
    /// <summary>
    /// Failures of HandleRequest are declared to reach callers as ServerFaultException faults.
    /// </summary>
    [FaultContractAttribute(typeof(ServerFaultException))]
    void HandleRequest(DispatchRequest request, DispatchResult result, DispatchContext context, DispatchSession session);
}
