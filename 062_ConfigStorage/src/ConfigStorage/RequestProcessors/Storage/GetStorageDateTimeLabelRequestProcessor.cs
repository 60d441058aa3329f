/*
 * Returns the storage's last-update time label through a one-slot queue. The validation hook
 * checks configure rights and reads the label into _dateTimeLabel. _PrepareDataForSending then
 * enqueues that label and marks the work as done, and the base reads it through queueReader. This
 * path therefore depends on validation running before preparation. _Release drops the queue
 * reference.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using ConfigStorage.Common;
using ConfigStorage.Requests;
using ConfigStorage.StorageProviding;

namespace ConfigStorage.RequestProcessors.Storage
{
    [RequestProcessorRegInfo(
        NeedSameVersion = true,
        NeedAuth = false,
        NeedConfig = false,
        NeedLicense = false,
        CanExecuteWhenIncorrectState = false)]
    class GetStorageDateTimeLabelRequestProcessor : StreamedRequestProcessor<GetStorageDateTimeLabelRequest, DateTimeLabel>
    {
        private readonly AuthorizationService _authInfoChecker;
        private readonly IConfigProvider _configStorageReader;
        /// <summary>
        /// Holds at most one label. It is set to null by _Release.
        /// </summary>
        private DataQueue<DateTimeLabel> _queue;
        private bool _workDone;
        /// <summary>
        /// Filled during validation and consumed by _PrepareDataForSending.
        /// </summary>
        private DateTimeLabel _dateTimeLabel;

        public GetStorageDateTimeLabelRequestProcessor(IConfigSynchronizer configStorageService)
        {
            // One slot with no waiting on either side is enough, because exactly one item is
            // enqueued per request.
            _queue = new DataQueue<DateTimeLabel>(queueSize:1, waitForQueueWrite:false, waitForQueueRead:false);
            _authInfoChecker = configStorageService.AuthorizationService;
            _configStorageReader = configStorageService.ConfigProvider;
            // The base reads from the same queue that _PrepareDataForSending writes to.
            queueReader = _queue;
        }
        protected override void _Initialize(GetStorageDateTimeLabelRequest request)
        {
        }

        protected override void _PrepareDataForSending(GetStorageDateTimeLabelRequest request)
        {
            _queue.Enqueue(_dateTimeLabel);
            // After the single enqueue, the base is told that no more data follows.
            _workDone = true;
        }

        protected override bool _WorkDone
        {
            get
            {
                return _workDone;
            }
        }
        protected override void _Release()
        {
            _queue = null;
        }

        protected override Exception _ValidateRequestSafe(GetStorageDateTimeLabelRequest request)
        {
            try
            {
                // The second argument is a description built from this processor's text and the
                // request's server URL.
                if (!_authInfoChecker.CanConfigure(request.AuthInfo, this + "  " + request.ServerUrl))
                {
                    CheckAntiFloodWhenIncorrectLoginOrPassword();
                    throw new ConfigStorageAuthException(string.Format("{0}: Incorrect authorization on the repository.", this));
                }

                // The label is read only after the rights check passes.
                _dateTimeLabel = _configStorageReader.GetLastUpdateTimeLabel();
            }
            catch (Exception e)
            {
                // Failures, including the auth exception above, are returned rather than thrown. A
                // null return means success.
                return new ConfigStorageException(string.Format("{0}: Error processing a query on the server.", this), e);
            }

            return null;
        }
    }
}
