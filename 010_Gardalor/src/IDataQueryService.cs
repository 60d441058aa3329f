/*
 * Transient, disposable service that fetches data query info asynchronously and tries to query a
 * channel under the caller's auth and recording control. It also filters camera ids and returns
 * the results for a query id.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ClientServer.RawProcessors;

[ServiceRegMode(ServiceRegModeAttribute.Mode.Transient)]
internal interface IDataQueryService : IService, IDisposable
{
	Task<DataQueryInfo> GetDataAsync(CancellationToken cancellationToken);
	bool TryQueryChannel(DataQueryChannelParams channelParams, AuthInfo authInfo, IRecordingControl recordingControl);
	List<Guid> FilterCameraIds(List<Guid> cameraIds);
	IEnumerable<DataQueryResult> GetQueryResults(Guid queryId);
}
