/*
 * Runs a client-side processor carried in the request through a CommandExecutor and streams back
 * its single result. _Initialize executes the command and enqueues the result, and the streaming
 * base reads it from the queue. _WorkDone reports completion once the queue is empty, and _Release
 * clears anything left in it. No extra preparation is needed, so _PrepareDataForSending does
 * nothing.
 */
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ClientServer.RemoteClientControl;

namespace ConfigStorage.RequestProcessors.RemoteClients
{
	[RequestProcessorRegInfo(NeedAuth = true, NeedConfig = true, NeedLicense = true, NeedSameVersion = true)]
	class RedirectClientSideProcessorRequestProcessor :
		StreamedRequestProcessor<RedirectClientSideProcessorRequest, object>
	{
		readonly DataQueue<object> _queue;
		private readonly ISingleServerConfigProvider _serverProvidingService;
		private readonly IConfigSynchronizer _configStorageService;
		private readonly CommandProcessorExecContext _commandProcessorExecContext;

		public override string ToString()
		{
			return nameof(RedirectClientSideProcessorRequestProcessor);
		}

		public RedirectClientSideProcessorRequestProcessor(ISingleServerConfigProvider serverProvidingService,
			IConfigSynchronizer configStorageService,
			CommandProcessorExecContext commandProcessorExecContext)
		{
			if (serverProvidingService == null)
			{
				throw new System.ArgumentNullException(nameof(serverProvidingService));
			}

			_serverProvidingService = serverProvidingService;
			_configStorageService = configStorageService;
			_commandProcessorExecContext = commandProcessorExecContext;
			_queue = new DataQueue<object>(1, false, false);
			// Assigning the queue to the inherited queueReader is what lets the base class read
			// the result from it.
			queueReader = _queue;
		}

		/// <summary>
		/// On failure the error is logged and rethrown, so the caller receives it instead of an
		/// empty stream.
		/// </summary>
		protected override void _Initialize(RedirectClientSideProcessorRequest request)
		{
			try
			{
				var executor = new CommandExecutor(_serverProvidingService, _configStorageService); // создаем экземпляр перенаправителя
				var result = executor.Execute(request.ClientSideProcessor, _commandProcessorExecContext, request.AuthInfo);

				_queue.Enqueue(result);
			}
			catch (System.Exception ex)
			{
				LoggerFactory.LogEx(ex, "dsfgjhfjggjh");
				throw;
			}
		}

		protected override void _PrepareDataForSending(RedirectClientSideProcessorRequest request)
		{
		}

		protected override bool _WorkDone
		{
			// The queue is also empty before _Initialize enqueues anything, so this reports done
			// in that state too. Completion is therefore meaningful only after initialization has
			// run.
			get { return _queue.Count <= 0; }
		}

		protected override void _Release()
		{
			_queue.Clear();
		}
	}
}
