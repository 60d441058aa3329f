/*
 * Pages through an external system's synchronized changes in chunks and removes those marked
 * deleted whose person the face provider lacks or has without a photo. DeleteStalePersonsAsync
 * reads the total length, fetches each chunk with Iterate and passes it to DeletePersonsAsync.
 * Deletions are counted in the shared _deletedInChunk field so the paging offset can account for
 * them, and events report each deletion or skip.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Gardalor;
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Common;

internal class PersonSyncJob
{
	private readonly IMcLogger _externalSystemSyncServiceLogWriter;

	private readonly Int32 _chunkSize;

	/// <summary>
	/// Reset before each chunk and incremented by OnPersonDeleted.
	/// </summary>
	private Int32 _deletedInChunk;

	public event Action PersonDeleted;

	public event Action PersonSkipped;

	public PersonSyncJob(Int32 chunkSize, IMcLogger externalSystemSyncServiceLogWriter)
	{
		_chunkSize = chunkSize;
		_externalSystemSyncServiceLogWriter = externalSystemSyncServiceLogWriter;
	}

	public async Task DeleteStalePersonsAsync(IExternalFaceProvider faceProvider, ExternalSystemSettings source, CancellationToken cancellationToken)
	{
		var totalCount = await source.GetLength().ConfigureAwait(false);

		for (var i = 0; i < totalCount;)
		{
			cancellationToken.ThrowIfCancellationRequested();

			var chunk = (await source.Iterate(i, _chunkSize).ConfigureAwait(false)).ToList();

			_deletedInChunk = 0;
			await DeletePersonsAsync(chunk, faceProvider, source, cancellationToken).ConfigureAwait(false);

			// An empty chunk ends the loop even when totalCount is not reached, since i would
			// otherwise never advance.
			if (chunk.Count == 0)
			{
				break;
			}

			// Deleted entries are not counted toward the offset: a chunk of 100 with 30 deleted
			// advances i by 70.
			i += chunk.Count - _deletedInChunk;
		}
	}

	private async Task DeletePersonsAsync(IEnumerable<Face> persons, IExternalFaceProvider faceProvider, ExternalSystemSettings source, CancellationToken cancellationToken)
	{
		foreach (var change in persons)
		{
			cancellationToken.ThrowIfCancellationRequested();

			try
			{
				if (!change.IsDeleted())
				{
					continue;
				}

				var person = await faceProvider.FindPersonWithPhotoByIdAsync(change.ExternalId).ConfigureAwait(false);

				// A person who is found and has a photo keeps the change.
				if (person != null && person.HasPhoto)
				{
					continue;
				}

				await source.DeleteSynchronizedChangeAsync(change.Id).ConfigureAwait(false);

				OnPersonDeleted();
			}
			catch (SynchronizationException ex)
			{
				// Fatal and connection errors abort the whole run. Recoverable and external-system
				// errors are logged and counted as skips. Any other SynchronizationException is
				// caught with no log or event.
				if (ex is FatalSyncException || ex is ExternalSystemConnectionException)
				{
					throw;
				}

				if (ex is RecoverableSyncException || ex is ExternalSystemException)
				{
					var personparamsstring = $"{change.SecondName} {change.FirstName} {change.Patronymic} ";
					_externalSystemSyncServiceLogWriter.LogInfo($"Skip delete person ({personparamsstring}) with external ID={change.ExternalId}.{Environment.NewLine} {ex.Message} ");
					OnPersonSkipped();
				}
			}
		}
	}

	private void OnPersonDeleted()
	{
		_deletedInChunk++;
		PersonDeleted?.Invoke();
	}

	private void OnPersonSkipped()
	{
		PersonSkipped?.Invoke();
	}
}
