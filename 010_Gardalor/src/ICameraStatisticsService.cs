/*
 * Asynchronously returns statistics DTOs for the given channel ids, using the caller's AuthInfo.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.Dto;

internal interface ICameraStatisticsService : IService
{
    Task<List<CameraStatisticsDto>> GetCameraStatisticsAsync(IEnumerable<Guid> channelIds, AuthInfo authInfo);
}
