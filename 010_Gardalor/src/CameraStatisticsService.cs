/*
 * Fetches per-camera stream statistics by POSTing a JSON request with the camera ids to the video
 * server's "streamsstatistics" endpoint. The caller's authorization is applied to the request, and
 * the reply body is deserialized into a statistics response.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.VGC.VideoServer;

internal class CameraStatisticsService : IService, ICameraStatisticsService
{
	private const string StatisticsRequestName = "streamsstatistics";
	private readonly VideoServerProvider _videoServerProvider;

	public CameraStatisticsService( VideoServerProvider videoServerProvider )
	{
		_videoServerProvider = videoServerProvider;
	}

	public async Task<List<Gardalor.ClientServer.Dto.CameraStatisticsDto>> GetCameraStatisticsAsync( IEnumerable<Guid> cameraIds, AuthInfo authInfo )
	{
		// The video server is always addressed through the loopback address, so the request goes
		// to the server on this machine.
		var videoServerAddress = IPAddress.Loopback.ToString();
		var url = _videoServerProvider.GetVideoServer().GetBaseUrl( videoServerAddress ) + @"/" + StatisticsRequestName;
		var content = new StringContent(JsonDeserializer.Serialize( new Gardalor.ClientServer.MultiServerStreamsStatisticsRequest( cameraIds ) ), Encoding.UTF8, "application/json" );
		
		var bridge = new AuthorizedHttpRequest();
		AuthorizationHelper.ApplyAuthorization( bridge, authInfo );
		
		HttpResponseMessage response = await bridge.PostAsync( url, content );
		
		var r = await response.Content.ReadAsStringAsync();
		
		var responseData = JsonDeserializer.Deserialize<Gardalor.ClientServer.CamerasStreamsStatisticsResponse>( r );
		
		// Yields null, not an empty list, when the reply deserializes to null.
		return responseData?.CamerasStatistics;
   }
}
