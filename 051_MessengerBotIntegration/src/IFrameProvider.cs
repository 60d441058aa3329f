/*
 * Contract for fetching raw frame bytes. FrameImageService implements it and FaceSnapshotService
 * consumes it.
 */
using Gardalor;
using System;
using System.Threading.Tasks;

internal interface IFrameProvider : IService
{
    Task<byte[]> GetFrameAsync(AuthInfo authInfo, Guid channelGuid, DateTime eventTime);
}
