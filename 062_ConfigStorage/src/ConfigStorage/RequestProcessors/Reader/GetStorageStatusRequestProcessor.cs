/*
 * Reports whether the configuration storage is active and reachable, as a single streamed
 * StorageStatus. _ValidateRequestSafe computes the status. When the storage is available here, it
 * asks the local config provider. Otherwise it forwards a copy of the request to the storage
 * location. Active storage is then probed with a ServerInfoRequest. _PrepareDataForSending queues
 * the result for the base class. Every exception, including the lifetime guard, is returned
 * wrapped instead of thrown.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using Gardalor.Network;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса на получение информации об этапе конфигурации
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, NeedAuth = false, NeedConfig = false, NeedLicense = false, CanExecuteWhenIncorrectState = false)]
    internal class GetStorageStatusRequestProcessor : StreamedRequestProcessor<GetStorageStatusRequest, StorageStatus>
    {
        private readonly IConfigSynchronizer _configStorageService;
        private readonly IStorageProvider _storageLocationService;
        private DataQueue<StorageStatus> _queue;
        private bool _workDone;
        private StorageStatus _storageStatus;

        public GetStorageStatusRequestProcessor(ISingleServerConfigProvider serverProvidingService, IConfigSynchronizer configStorageService)
        {
            _queue = new DataQueue<StorageStatus>(1, false, false);
            _configStorageService = configStorageService;
            _storageLocationService = serverProvidingService.StorageProvider;
            queueReader = _queue;
            MaxSentObjects = 1;
        }

        protected override void _Initialize(GetStorageStatusRequest request) { }

        protected override void _PrepareDataForSending(GetStorageStatusRequest request) 
        {
            _queue.Enqueue(_storageStatus);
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

        protected override Exception _ValidateRequestSafe(GetStorageStatusRequest request)
        {
            try
            {
                // Lifetime bounds forwarding between servers. A chain starting at 0 can forward
                // requests carrying 0 through 4, and a request that arrives with 5 is refused. The
                // throw is caught below and returned wrapped.
                if (request.Lifetime > 4)
                {
                    var err = string.Format("EXC: Lifetime Query Discicking Discicking ={0}", request.Lifetime);
                    LoggerFactory.WriteDebugTrace(err);
                    throw new ConfigStorageException(err);
                }

                var localServerLocation = _storageLocationService.GetStorageInfo().StorageLocation;
                var protocol = NetworkProtocolHelper.GetSupportedProtocol();
                // This address, built from the local storage info and the supported protocol, is
                // used both for forwarding and for the reachability probe.
                var storageLocation = new ServerUrls(localServerLocation, protocol);
                if (!_storageLocationService.IsStorageAvailable())
                {
                    var infoRequest = request.Clone<GetStorageStatusRequest>();
                    infoRequest.SetServerUrls(storageLocation);
                    // Each hop raises the clone's Lifetime by one, and the guard above checks it
                    // on the next server.
                    infoRequest.Lifetime = request.Lifetime + 1;

                    _storageStatus = (StorageStatus)ArchiveConnection.ExecuteRequest(infoRequest);
                }
                else
                    _storageStatus = _configStorageService.ConfigProvider.GetStorageStatus();

                // On success the final value is one of Active, ActiveInCorrectStorageUrl or
                // NonActive, whatever status was fetched.
                if (_storageStatus.IsActive)
                {
                    var serverInfo = ArchiveConnection.ExecuteRequest(new ServerInfoRequest(storageLocation));
                    // Active storage that returns no server info at the built URL is reported as
                    // ActiveInCorrectStorageUrl.
                    if (serverInfo == null)
                    {
                        _storageStatus = StorageStatus.ActiveInCorrectStorageUrl;
                        return null;
                    }
                    _storageStatus = StorageStatus.Active;
                }
                else
                    _storageStatus = StorageStatus.NonActive;
            }
            catch (Exception ex)
            {
                return new ConfigStorageException(string.Format("{0}: Error processing a query on the server.", this), ex);
            }

            return null;
        }
    }
}
