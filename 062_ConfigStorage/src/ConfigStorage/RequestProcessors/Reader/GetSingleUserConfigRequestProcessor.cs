/*
 * Sends one user's configuration to the client as a single streamed object. _ValidateRequestSafe
 * does the work: it asks the config provider for the user's configuration, stores it in _config
 * and registers the client with ActivityTracker. _PrepareDataForSending then puts _config into the
 * queue given to the base class through queueReader and marks the work done, and _Release drops
 * the queue. Most failures come back as return values, while corruption and server-authentication
 * exceptions are rethrown.
 */
using System;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.ConfigProviding;

namespace ConfigStorage.RequestProcessors.Reader
{
    /// <summary>
    /// Обработчик запроса на получение конфигурации только одного пользователя ( как правило операторской)
    /// </summary>
    [RequestProcessorRegInfo(NeedSameVersion = true, CanExecuteWhenIncorrectState = false, NeedConfig = false, NeedLicense = true, NeedAuth = true)]
    internal class GetSingleUserConfigRequestProcessor : StreamedRequestProcessor<CommonConfigRequest, CommonConfig>
    {
        private readonly ISingleServerConfigProvider _serverProvidingService;
        private DataQueue<CommonConfig> _queue;
        private bool _workDone;
        private CommonConfig _config;

        public GetSingleUserConfigRequestProcessor(ISingleServerConfigProvider serverProvidingService)
        {
            _queue = new DataQueue<CommonConfig>(1, false, false);
            _serverProvidingService = serverProvidingService;
            queueReader = _queue;
            MaxSentObjects = 1;
        }

        protected override void _Initialize(CommonConfigRequest request)
        {
        }

        protected override void _PrepareDataForSending(CommonConfigRequest request)
        {
            // _config is set only in _ValidateRequestSafe, so what is sent here depends on
            // validation having run and succeeded first.
            _queue.Enqueue(_config);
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
        
        /// <summary>
        /// Валидация запроса к серверу
        /// </summary>
        protected override Exception _ValidateRequestSafe(CommonConfigRequest request)
        { 
            try
            {
                // The last argument is true only when the client asked for
                // ClientsConfigPriority.ChekPrimary.
                var commonConfig = _serverProvidingService.ConfigProviderService.TryGetConfigForUser(request.AuthInfo, request.ServerUrl, request.ClientsConfigPriority == ClientsConfigPriority.ChekPrimary);
                // A null result is reported as a ConfigStorageException instead of sending an
                // empty configuration.
                if (commonConfig == null)
                    return new ConfigStorageException(string.Format("{0}: Failed to get a single-member configuration", this));

                _config = commonConfig;

                ActivityTracker.Register(ClientData);
            }
            catch (ConfigStorageCorruptedException)
            {
                throw;
            }
            catch (ServerNotAuthentificatedException)
            {
                throw;
            }
            catch (Exception ex)
            {
                return new ConfigStorageException(string.Format("{0}: Error processing a query on the server.",this), ex);
            }
            
            return null;
        }
    }
}
