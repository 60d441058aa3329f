/*
 * Uploads archive episodes and downloads archived frames through one shared connection, which is
 * built on first use from the common config and rebuilt whenever the server-side config changes.
 * Both public methods ensure the connection exists before calling it. Creating and replacing the
 * connection happen under one lock.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.Archiving;
using Gardalor.Config;
using Gardalor.Config.Services;
using Gardalor.ArchiveEpisodes;

class ArchiveUploadService : IService, IArchiveEpisodeService {
	readonly IEpisodeUploadQueue _uploadQueue;
	readonly ICommonConfigReader _commonConfigReader;

	readonly IArchiveConnectionFactory _connectionFactory;

	IArchiveUploadConnection _connection;

	public ArchiveUploadService(
		IArchiveConnectionFactory archiveServiceConnectionFactory,
		IEpisodeUploadQueue framesEnumeratorFactory,
		ICommonConfigReader commonConfigReader
		) {

		_connectionFactory = archiveServiceConnectionFactory;
		_uploadQueue = framesEnumeratorFactory;

		_commonConfigReader = commonConfigReader;

		// Subscribing here lets a config change swap the connection between calls.
		_commonConfigReader.ConfigOnServerChanged += RecreateConnection;
	}

	readonly object _syncRoot = new object( );

	public async Task<ArchiveEpisodeUploadStatus> GetEpisodeUploadStatusAsync( ArchiveEpisodeInfo episode, CancellationToken token ) {
		EnsureConnection( );

		// The frame stream stays open until the awaited upload finishes, then is disposed.
		using ( var archiveStream = _uploadQueue.GetEpisodeFrames( episode, token ) ) {
			var response = await _connection.UploadEpisodeAsync( episode.EpisodeNumber, archiveStream, token );
			return response;
		}
	}

	public async Task<IArchiveDownloadTracker> DownloadArchiveFramesAsync( ArchiveFramesReceiverParams request, int count, long offset, CancellationToken token ) {
		EnsureConnection( );
		var response = await _connection.ReceiveFramesAsync( offset, request, count, token );
		return response;
	}

	void EnsureConnection( ) {
		lock ( _syncRoot ) {
			// The null check sits inside the lock, so concurrent first calls build only one
			// connection.
			if ( _connection == null ) {
				RecreateConnection( );
			}
		}
	}

	void RecreateConnection( ) {
		lock ( _syncRoot ) {
			var config = _commonConfigReader.GetCommonConfig( );

			// When the service is disabled, any existing connection is left untouched.
			if ( !config.ArchiveServiceSettings.IsArchiveServiceEnabled ) {
				return;
			}

			BasicAuthorizationCredentials creds = config.ArchiveServiceSettings.Credential;
			var connUrl = new Uri( config.ArchiveServiceSettings.ArchiveServiceUrl );

			// The old connection is disposed before its replacement is assigned.
			_connection?.Dispose( );
			_connection = _connectionFactory.CreateConnection( connUrl, creds );
		}
	}
}

public class ArchiveEpisodeInfo {
	public Guid SessionId { get; set; }
	public long EpisodeNumber { get; set; }
	public DateTime StartTime { get; set; }
	public DateTime EndTime { get; set; }
}
