/*
 * Contract with three asynchronous operations, each keyed by a session id.
 */
using Gardalor;
using System;
using System.Threading.Tasks;

internal interface IGuidTaskService : IService
{
    Task RunGuidTaskAsync(Guid sessionId);
    Task GetChannelStatusAsync(Guid sessionId);
    Task ReleaseResourcesAsync(Guid sessionId);
}
