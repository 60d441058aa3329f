/// <summary>
/// Runs a repeated synchronization between an external system and local groups and persons, and
/// reports its status under one settings id. Each attempt loads settings, opens a provider
/// connection, then runs group sync, group deletion, person sync and stale person deletion in that
/// fixed order. Connection failures are retried after a pause, while any other error ends the run.
/// Events raised by the four stage objects switch the reported state between running and suspended.
/// Dispose removes those event subscriptions.
/// </summary>
class ExternalFaceSynchronizer : System.IDisposable
{
	/// <summary>
	/// Время, в течение которого останавливается синхронизация.
	/// </summary>
	private const int RetryDelayMilliseconds = 2000;

	/// <summary>
	/// Количество нерабочих моментов, при которых сбрасывается синхронизация.
	/// </summary>
	private const int MaxFailedAttempts = 10;

	/// <summary>
	/// Lets repeated Dispose calls return early instead of unsubscribing a second time.
	/// </summary>
	private bool _disposed = false;
	private readonly Gardalor.IMcLogger _logger;
	private readonly SettingsLoader _settingsLoader;
	private readonly Gardalor.ExternalSystemSync.IExternalFaceProviderFactory _providerFactory;
	private readonly SyncStatusReporter _statusReporter;

	/// <summary>
	/// Key under which every status update and running or suspended change is reported.
	/// </summary>
	private readonly System.Guid _settingsGuid;
	/// <summary>
	/// Passed only to the provider factory when it opens a connection.
	/// </summary>
	private readonly string _taskGuid;

	private readonly GroupSynchronizer _groupSynchronizer;
	private readonly ExternalGroupDeleter _groupDeleter;
	private readonly PersonFaceSynchronizer _personFaceSynchronizer;
	private readonly PersonSyncJob _personSyncJob;

	public ExternalFaceSynchronizer(Gardalor.IMcLogger logger, SettingsLoader settingsLoader,
		Gardalor.ExternalSystemSync.IExternalFaceProviderFactory syncProviderFactory, SyncStatusReporter syncCycleStatus,
		int actionsLogMaxSize, System.Guid settingsGuid, string taskGuid)
	{
		_logger = logger;

		_settingsLoader = settingsLoader;
		_providerFactory = syncProviderFactory;
		_settingsGuid = settingsGuid;
		_taskGuid = taskGuid;

		_statusReporter = syncCycleStatus;
		// Status starts as Unknown until a cycle actually gets a connection.
		_statusReporter.UpdateStatus(_settingsGuid, ExternalSystemDataSync.SyncStatus.SynchronizationStatus.Unknown);

		_groupSynchronizer = new GroupSynchronizer(actionsLogMaxSize, logger);
		// Skip or failure events mark the server as running, and update or delete events mark it
		// suspended.
		_groupSynchronizer.SyncFailed += SetRunningState;
		_groupSynchronizer.GroupUpdated += SetSuspendedState;
		_groupDeleter = new ExternalGroupDeleter(actionsLogMaxSize, logger);
		_groupDeleter.GroupDeletionSkipped += SetRunningState;
		_groupDeleter.GroupDeleted += SetSuspendedState;
		_personFaceSynchronizer = new PersonFaceSynchronizer(actionsLogMaxSize, logger);
		_personFaceSynchronizer.PersonSkipped += SetRunningState;
		_personFaceSynchronizer.PersonUpdated += SetSuspendedState;
		_personSyncJob = new PersonSyncJob(actionsLogMaxSize, logger);
		_personSyncJob.PersonSkipped += SetRunningState;
		_personSyncJob.PersonDeleted += SetSuspendedState;
	}

	/// <summary>
	/// Запуск циклического выполнения синхронизации.
	/// </summary>
	public async System.Threading.Tasks.Task SynchronizeAsync(System.Threading.CancellationToken cancellationToken)
	{
		_logger.LogInfo("Begin new synchronization.");
		_statusReporter.UpdateStatus(_settingsGuid, ExternalSystemDataSync.SyncStatus.SynchronizationStatus.Unknown);

		// The bound is inclusive, so with a limit of 10 the loop allows up to 11 attempts, for
		// example counter values 0 through 10.
		for (int nonWorkTime = 0; nonWorkTime <= ExternalFaceSynchronizer.MaxFailedAttempts; ++nonWorkTime)
		{
			try
			{
				await RunSynchronizationCycleAsync(cancellationToken);
				// A successful cycle ends the loop, so no further attempts run.
				break;
			}
			catch (System.OperationCanceledException)
			{
				// Cancellation is rethrown before the broader handlers so it stops the whole run
				// instead of being retried or reported as an error.
				throw;
			}
			catch (FatalSyncException exception)
			{
				_logger.LogInfo(string.Format("{0} {1}. ", "No connection", ExternalSystemDataSync.SyncStatus.SynchronizationStatus.ErrorConnectingToModule) +
					System.Environment.NewLine + " Message: " + exception.Message);
				// A module connection failure only updates the status and lets the loop retry
				// after the delay.
				_statusReporter.UpdateStatus(_settingsGuid, ExternalSystemDataSync.SyncStatus.SynchronizationStatus.ErrorConnectingToModule);
			}
			catch (ExternalSystemDataSync.Common.ExternalSystemConnectionException exception)
			{
				_logger.LogInfo(string.Format("{0} {1}.", "No connection", ExternalSystemDataSync.SyncStatus.SynchronizationStatus.ErrorConnectingToExternalSystem) +
					System.Environment.NewLine + " Message: " + exception.Message);
				_statusReporter.UpdateStatus(_settingsGuid, ExternalSystemDataSync.SyncStatus.SynchronizationStatus.ErrorConnectingToExternalSystem);
			}
			catch (System.Exception exception)
			{
				_logger.LogException(exception, "An error occured during sync cycle." + "\nMessage: " + exception.Message);
				_statusReporter.UpdateStatus(_settingsGuid, ExternalSystemDataSync.SyncStatus.SynchronizationStatus.CompletedWithErrors);
				// Unexpected errors are not retried and leave the status as CompletedWithErrors.
				break;
			}

			// The delay also observes the token, so cancelling during the pause throws instead of
			// starting another attempt. After the final failed attempt it still waits once before
			// the loop ends.
			await System.Threading.Tasks.Task.Delay(ExternalFaceSynchronizer.RetryDelayMilliseconds, cancellationToken);
		}
	}

	/// <summary>
	/// Отписаться от событий синхронизаторов.
	/// </summary>
	public void Dispose()
	{
		if (_disposed)
		{
			return;
		}

		_disposed = true;
		_groupSynchronizer.SyncFailed -= SetRunningState;
		_groupSynchronizer.GroupUpdated -= SetSuspendedState;
		_groupDeleter.GroupDeletionSkipped -= SetRunningState;
		_groupDeleter.GroupDeleted -= SetSuspendedState;
		_personFaceSynchronizer.PersonSkipped -= SetRunningState;
		_personFaceSynchronizer.PersonUpdated -= SetSuspendedState;
		_personSyncJob.PersonSkipped -= SetRunningState;
		_personSyncJob.PersonDeleted -= SetSuspendedState;
	}

	/// <summary>
	/// Установить состояние "выполняется" для статуса данного Macroscop сервера.
	/// </summary>
	private void SetRunningState()
	{
		_statusReporter.StartRunning(_settingsGuid);
	}

	/// <summary>
	/// Установить состояние "приостановленно" для статуса данного Macroscop сервера.
	/// </summary>
	private void SetSuspendedState()
	{
		_statusReporter.SuspendExecution(_settingsGuid);
	}

	private async System.Threading.Tasks.Task RunSynchronizationCycleAsync(System.Threading.CancellationToken cancellationToken)
	{
		// Settings and the provider are created fresh for each attempt and disposed when it ends,
		// even if a stage throws.
		using (var settings = await _settingsLoader.LoadSettingsAsync())
		{
			using (var externalSystemEntitiesProvider = await _providerFactory.CreateConnectionAsync(_taskGuid, _settingsGuid))
			{
				// InProgress is set only after the connection opens, so a failure to connect keeps
				// the previous status.
				_statusReporter.UpdateStatus(_settingsGuid, ExternalSystemDataSync.SyncStatus.SynchronizationStatus.InProgress);
				// If a stage throws, the later stages and the success status are skipped for this
				// attempt.
				await _groupSynchronizer.SyncAsync(externalSystemEntitiesProvider, settings, cancellationToken);
				await _groupDeleter.DeleteGroupsAsync(externalSystemEntitiesProvider, settings, cancellationToken);
				await _personFaceSynchronizer.SyncPersonsAsync(externalSystemEntitiesProvider, settings, cancellationToken);
				await _personSyncJob.DeleteStalePersonsAsync(externalSystemEntitiesProvider, settings, cancellationToken);

				_logger.LogInfo("Synchronization finished.");
				_statusReporter.UpdateStatus(_settingsGuid, ExternalSystemDataSync.SyncStatus.SynchronizationStatus.SuccessfullyCompleted);
			}
		}
	}
}
