/*
 * Stores client-supplied JSON info for a given server id in the storage after a configure rights
 * check. All of the work runs inside the validation hook, while ProcessRequestInternal does
 * nothing. A refused request is reported to anti-flood and raises an auth exception. That
 * exception, like any other failure, is wrapped and returned rather than thrown.
 */
using Gardalor.ClientServer;
using Gardalor.ConfigProviding;
using ConfigStorage.Requests;
using ConfigStorage.StorageProviding;
using System;

namespace ConfigStorage.RequestProcessors.Storage
{
    [RequestProcessorRegInfo(
        NeedSameVersion = true,
        NeedAuth = false,
        NeedConfig = false,
        NeedLicense = false,
        CanExecuteWhenIncorrectState = false)]
    class SaveClientsInfoToStorageRequestProcessor : RequestProcessor<SaveClientsInfoToStorageRequest>
    {
        private readonly AuthorizationService _authInfoChecker;
        private readonly IConfigWriter _configStorageWriter;

        public SaveClientsInfoToStorageRequestProcessor(IConfigSynchronizer configStorageService)
        {
            _authInfoChecker = configStorageService.AuthorizationService;
            _configStorageWriter = configStorageService.ConfigWriter;
        }

        protected override void ProcessRequestInternal(SaveClientsInfoToStorageRequest request)
        {
        }

        protected override Exception _ValidateRequestSafe(SaveClientsInfoToStorageRequest request)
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

                // The JSON text and the server id are passed to the writer. This runs only after
                // the rights check succeeds.
                _configStorageWriter.SaveServerHostName(request.JsonInfo, request.ServerId);
            }
            catch (Exception e)
            {
                // A returned exception signals failure, and a null return below signals success.
                return new ConfigStorageException(string.Format("{0}: Error processing a query on the server.", this), e);
            }

            return null;
        }
    }
}
