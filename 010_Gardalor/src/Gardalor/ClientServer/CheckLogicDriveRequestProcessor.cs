/*
 * Two request handlers live here. The first answers a client's request to check, restore or delete
 * the archive settings of a drive folder, or to create a new logical disk there. It runs the
 * checks on its own thread and puts exactly one answer into a queue that the streaming base class
 * drains, and `_finished` together with the queue count tells that base when everything has been
 * sent. The second pair serves raw "site" and "mobile" HTTP requests by resolving a gateway
 * address from the request host. They then either proxy the request to that address or redirect
 * the client to it, and a header counter limits how often one request can be proxied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Archiving;
using Gardalor.ClientServer;
using Gardalor.Config;
using Gardalor.Config.ConfigProviding;
using Gardalor.Util;
using Localization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Request types are CheckLogicDrive, RestoreLogicDriveSettings and
    /// DeleteLogicDriveSettingsAndDirectory. Each one ends with a single CheckLogicDriveAnswer in
    /// `_queue`, except that a delete may also queue keep-alive events first.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = false, NeedLicense = false, NeedSameVersion = true,
        CanExecuteWhenIncorrectState = true)]
    class CheckLogicDriveRequestProcessor : StreamedRequestProcessor<CheckLogicDriveRequest, object>
    {
        public override string ToString()
        {
            return "CheckLogicDriveRequestProcessor";
        }

        /// <summary>
        /// Used only in `_ValidateRequestSafe` to decide whether the caller may run this request.
        /// </summary>
        readonly IAuthorizator _authorizator;

        readonly ArchiveDrivesService _archiveDrivesService;

        /// <summary>
        /// Written by the worker thread and read by the base class through `queueReader`. It is set
        /// to null on release, which makes `_WorkDone` report true from its catch block.
        /// </summary>
        DataQueue<object> _queue;
        /// <summary>
        /// Volatile because the worker thread sets it and `_WorkDone` reads it from another thread.
        /// It is set only after the final answer has been enqueued, so a drained queue plus true
        /// means the answer has been handed over.
        /// </summary>
        volatile bool _finished;
        CheckLogicDriveRequest _request;

        public CheckLogicDriveRequestProcessor(PlatformServicesProvider platformServicesProvider,
            IAuthorizator authorizator)
        {
            _archiveDrivesService = platformServicesProvider.GetArchiveDrivesService();
            _authorizator = authorizator;
            // The same queue object is also assigned to the base class's `queueReader`, so
            // whatever the worker enqueues becomes the streamed output.
            _queue = new DataQueue<object>(512, false, false);
            queueReader = _queue;
            MaxSentObjects = 5;
        }

        protected override void _Initialize(CheckLogicDriveRequest request)
        {
            _request = request;
            // The request is stored before the thread starts because `WorkFunc` reads `_request`
            // throughout. Initialization returns at once and the base class polls `_WorkDone`
            // while the thread runs.
            ThreadWrapper.Run(SafeWorkFunc, "CheckLogicDriveRequestProcesor thread");
        }

        /// <summary>
        /// Any exception escaping `WorkFunc` is logged and turned into a SettingsNotFound answer
        /// with `_finished` set, so the client always gets an answer and polling ends.
        /// </summary>
        void SafeWorkFunc(ThreadArgs threadArgs)
        {
            try
            {
                WorkFunc();
            }
            catch (Exception ex)
            {
                LoggerFactory.LogException(ex, "CheckLogicDriveRequestProcesor WorkFunc");
                _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.SettingsNotFound));
                _finished = true;
            }
        }

        /// <summary>
        /// Checks run in this order: duplicate name, mounted drive, existing settings file, then
        /// request type. Each failing step enqueues its own result and returns. If the server
        /// settings are null, or no branch returns early, control reaches the SettingsNotFound
        /// answer at the end.
        /// </summary>
        void WorkFunc()
        {
            ServerSettings settings = GlobalSettings.ServerSettings;
            if (settings != null)
            {
                LoggerFactory.GetLogger("ArchiveActions").LogInfo(string.Format("We start checking the disk {0} On the ability to add / delete the archive (DIVEID = {1}, DriveStatus = {2})", _request.drive.DriveName, _request.drive.DriveId, _request.drive.DriveStatus));
                try
                {
                    // If a configured archive drive already has the requested DriveName, the
                    // answer is DubliceNameDrive. An exception while scanning is only logged and
                    // checking goes on.
                    foreach (ArchiveDriveSettings driv in settings.archiveDrivesList)
                    {
                        if (driv.DriveName == _request.drive.DriveName)
                        {
                            LoggerFactory.GetLogger("ArchiveActions").LogInfo(CheckLogicDriveRequest.CheckLogicDriveAnswerResult.DubliceNameDrive + " Id of DublicateDrive = " + driv.DriveId);
                            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.DubliceNameDrive));
                            _finished = true;
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerFactory.GetLogger("ArchiveActions").LogException(ex, "sdfifddodfo");
                    LoggerFactory.LogException(ex, "sdfifddodfo");
                }
                bool haveLogicdrive = false;
                try
                {
                    // The folder is DriveName combined with Path. It counts as present only when
                    // its root directory equals, ignoring case, the root of some mounted logic
                    // drive. For example, "D:\" + "Archive" has root "D:\" and matches a mounted
                    // drive "d:\". Any exception here leaves `haveLogicdrive` false.
                    IEnumerable<DriveInfo> allDrives = _archiveDrivesService.GetLogicDrives();
                    DirectoryInfo folderInfo =
                        new DirectoryInfo(Path.Combine(_request.drive.DriveName, _request.drive.Path));
                    foreach (DriveInfo drive in allDrives)
                    {
                        if (DriveHelper.IsMounted(drive, 60000) &&
                            drive.RootDirectory.ToString().ToUpper() ==
                            _archiveDrivesService.GetDriveInfo(folderInfo.FullName).RootDirectory
                                .ToString().ToUpper())
                        {
                            haveLogicdrive = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LoggerFactory.GetLogger("ArchiveActions").LogException(ex, "dfsdofododf");
                    LoggerFactory.LogException(ex, "dfsdofododf");
                }

                // A missing or unmounted drive, or a failed lookup above, ends every request type
                // with DriveNotFound.
                if (!haveLogicdrive)
                {
                    LoggerFactory.GetLogger("ArchiveActions").LogInfo("0" +
                                                                CheckLogicDriveRequest.CheckLogicDriveAnswerResult
                                                                    .DriveNotFound);
                    _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.DriveNotFound));
                    _finished = true;
                    return;
                }

                // The settings file always sits directly in the requested folder, for example
                // "D:\Archive\ArchiveLogicDrive.xml" for DriveName "D:\" and Path "Archive".
                string logicDrivefilepath = Path.Combine(_request.drive.DriveName, _request.drive.Path,
                    "ArchiveLogicDrive.xml");

                // The archive config is optional. When it is absent, `archiveconfig` stays null:
                // CheckLogicDrive then answers NotSameLogicDriveId, restore leaves the file
                // unchanged, and a new disk gets an empty ArchiveId.
                string archiveconfigfilepath = AppDataPaths.ArchiveConfigFileForTheSystemAndNetwork();
                ArchiveConfig archiveconfig = null;
                if (StringHelper.FileExists(archiveconfigfilepath))
                {
                    archiveconfig = ArchiveConfig.Deserialize(archiveconfigfilepath, archiveconfigfilepath);
                }

                bool noLogicDriveSettingsExist = false;

                // An absent file sends every request type to the creation step at the end. A file
                // that exists but deserializes to null takes the `else` branch further down.
                if (StringHelper.FileExists(logicDrivefilepath))
                {
                    ArchiveLogicDriveConfig logicdrive = ArchiveLogicDriveConfig.Deserialize(logicDrivefilepath, logicDrivefilepath);

                    if (logicdrive != null)
                    {
                        bool thisLocalLogicDiskIsInUse = false;
                        try
                        {
                            // Drives with an empty DriveId are skipped, so an empty id is never
                            // treated as matching the logic drive's id. If matching fails with an
                            // exception, the disk is treated as not in use.
                            foreach (ArchiveDriveSettings driv in settings.archiveDrivesList)
                            {
                                if (driv.DriveId != Guid.Empty)
                                {
                                    if (driv.DriveId == logicdrive.ArchiveLogicDriveId)
                                    {
                                        thisLocalLogicDiskIsInUse = true; //Этот LogicDisk используется;
                                        break;
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            LoggerFactory.LogException(ex, "sdfifddodfo");
                        }

                        // A disk already used by a configured drive is refused for check and
                        // restore. A delete request is still allowed through.
                        if (thisLocalLogicDiskIsInUse && _request.checkLogicDriveRequestType != CheckLogicDriveRequest.CheckLogicDriveRequestType.DeleteLogicDriveSettingsAndDirectory)
                        {
                            LoggerFactory.GetLogger("ArchiveActions")
                                .LogInfo("1 " +
                                         CheckLogicDriveRequest.CheckLogicDriveAnswerResult.DriveUsed);
                            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.DriveUsed));
                            _finished = true;
                            return;
                        }


                        if (_request.checkLogicDriveRequestType ==
                            CheckLogicDriveRequest.CheckLogicDriveRequestType.CheckLogicDrive)
                        {
                            // A check succeeds only if the file's ArchiveId equals the current
                            // archive config's ArchiveId. The success answer carries the file's
                            // ArchiveLogicDriveId.
                            if (archiveconfig == null || archiveconfig.ArchiveId != logicdrive.ArchiveId)
                            {
                                LoggerFactory.GetLogger("ArchiveActions")
                                    .LogInfo("2 " +
                                             CheckLogicDriveRequest.CheckLogicDriveAnswerResult
                                                 .NotSameLogicDriveId);

                                _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.NotSameLogicDriveId));
                                _finished = true;
                                return;
                            }


                            LoggerFactory.GetLogger("ArchiveActions").LogInfo("3 " +
                                                                        CheckLogicDriveRequest
                                                                            .CheckLogicDriveAnswerResult
                                                                            .LogicDriveFoundSucess);
                            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.LogicDriveFoundSucess, logicdrive.ArchiveLogicDriveId));
                            _finished = true;
                            return;
                        }

                        if (_request.checkLogicDriveRequestType ==
                            CheckLogicDriveRequest.CheckLogicDriveRequestType.RestoreLogicDriveSettings)
                        {
                            // A restore re-binds the file to the current archive only when both
                            // ids are known and differ. A file with an empty ArchiveId is left
                            // unchanged, and the answer is success in every case.
                            if (archiveconfig != null && archiveconfig.ArchiveId != logicdrive.ArchiveId &&
                                logicdrive.ArchiveId != Guid.Empty)
                            {
                                logicdrive.ArchiveId = archiveconfig.ArchiveId;
                                logicdrive.Serialize();
                            }

                            LoggerFactory.GetLogger("ArchiveActions").LogInfo("4 " +
                                                                        CheckLogicDriveRequest.CheckLogicDriveAnswerResult
                                                                            .LogicDriveFoundSucess);
                            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.LogicDriveFoundSucess, logicdrive.ArchiveLogicDriveId));
                            _finished = true;
                            return;
                        }

                        if (_request.checkLogicDriveRequestType ==
                            CheckLogicDriveRequest.CheckLogicDriveRequestType.DeleteLogicDriveSettingsAndDirectory)
                        {
                            // Deleting may take long, so keep-alive events are queued meanwhile. A
                            // delete failure is only logged, and the outcome is judged by whether
                            // the settings file still exists.
                            try
                            {
                                TryDeleteDirectoryWithFilesAndSendKeepAliveEvents();
                            }
                            catch (Exception ex)
                            {
                                LoggerFactory.LogException(ex, "sdososssdgdosdo");
                            }

                            // Once the settings file is gone, the delete continues into the
                            // creation step below. It therefore answers with the id of a freshly
                            // created logic drive rather than stopping after the delete.
                            if (!StringHelper.FileExists(logicDrivefilepath))
                            {
                                noLogicDriveSettingsExist = true;
                            }
                            else
                            {
                                LoggerFactory.GetLogger("ArchiveActions").LogInfo("5 " +
                                                                            CheckLogicDriveRequest.CheckLogicDriveAnswerResult
                                                                                .SettingsNotFound);
                                _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.SettingsNotFound));
                                _finished = true;
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Reached when the settings file exists but deserializes to null. A check
                        // reports the settings as corrupted, and a restore reports them as not
                        // found.
                        if (
                            _request.checkLogicDriveRequestType ==
                            CheckLogicDriveRequest.CheckLogicDriveRequestType.CheckLogicDrive)
                        {
                            LoggerFactory.GetLogger("ArchiveActions")
                                .LogInfo("6 " + CheckLogicDriveRequest.CheckLogicDriveAnswerResult
                                    .LogicDriveSettingsCorrupted);
                            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.LogicDriveSettingsCorrupted));
                            _finished = true;
                            return;
                        }

                        if (_request.checkLogicDriveRequestType ==
                            CheckLogicDriveRequest.CheckLogicDriveRequestType.RestoreLogicDriveSettings)
                        {
                            LoggerFactory.GetLogger("ArchiveActions").LogInfo("7 " +
                                                                        CheckLogicDriveRequest.CheckLogicDriveAnswerResult
                                                                            .SettingsNotFound);
                            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.SettingsNotFound));
                            _finished = true;
                            return;
                        }

                        // The delete path here behaves exactly like the delete path for readable
                        // settings above.
                        if (_request.checkLogicDriveRequestType ==
                            CheckLogicDriveRequest.CheckLogicDriveRequestType.DeleteLogicDriveSettingsAndDirectory)
                        {
                            try
                            {
                                TryDeleteDirectoryWithFilesAndSendKeepAliveEvents();
                            }
                            catch (Exception ex)
                            {
                                LoggerFactory.LogException(ex, "sdososssdgdfddfdfosdo");
                            }

                            if (!StringHelper.FileExists(logicDrivefilepath))
                            {
                                noLogicDriveSettingsExist = true;
                            }
                            else
                            {
                                LoggerFactory.GetLogger("ArchiveActions").LogInfo("8 " +
                                                                            CheckLogicDriveRequest.CheckLogicDriveAnswerResult
                                                                                .SettingsNotFound);
                                _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.SettingsNotFound));
                                _finished = true;
                                return;
                            }
                        }
                    }
                }
                else
                {
                    noLogicDriveSettingsExist = true;
                }

                // Creation recreates the folder if it is missing, then scans the mounted drives
                // again using the same root-directory match as before. The new config is written
                // for the first match and its new ArchiveLogicDriveId is returned. If nothing
                // matches, control falls through to SettingsNotFound.
                if (noLogicDriveSettingsExist)
                {
                    LoggerFactory.GetLogger("ArchiveActions").LogInfo("Create a new logical disk");

                    System.Threading.Thread.Sleep(1000);
                    if (!Directory.Exists(Path.Combine(_request.drive.DriveName, _request.drive.Path)))
                    {
                        Directory.CreateDirectory(Path.Combine(_request.drive.DriveName, _request.drive.Path));
                    }

                    IEnumerable<DriveInfo> allDrives = _archiveDrivesService.GetLogicDrives();
                    DirectoryInfo folderInfo =
                        new DirectoryInfo(Path.Combine(_request.drive.DriveName, _request.drive.Path));
                    foreach (DriveInfo drive in allDrives)
                    {
                        if (DriveHelper.IsMounted(drive, 60000) &&
                            drive.RootDirectory.ToString().ToUpper() ==
                            _archiveDrivesService.GetDriveInfo(folderInfo.FullName).RootDirectory
                                .ToString().ToUpper())
                        {
                            // Each creation produces a fresh ArchiveLogicDriveId.
                            // ArchiveBaseDirectory is the same DriveName/Path folder that holds
                            // the settings file.
                            ArchiveLogicDriveConfig config =
                                new ArchiveLogicDriveConfig(logicDrivefilepath)
                                {
                                    ArchiveId = archiveconfig == null ? Guid.Empty : archiveconfig.ArchiveId,
                                    ArchiveLogicDriveId = Guid.NewGuid(),
                                    IsTemporalArchive = ApplicationMode.IsTemporalArchiveMode(),
                                    RingId = new Guid("56D63197-2F88-4ce0-8CB3-C18310A11BCB"),
                                    ArchiveBaseDirectory = Path.Combine(_request.drive.DriveName, _request.drive.Path),
                                    IsUseFirebird = true
                                };

                            config.Serialize();
                            LoggerFactory.GetLogger("ArchiveActions")
                                .LogInfo("Successfully created a new logical disk");

                            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.LogicDriveFoundSucess, config.ArchiveLogicDriveId));

                            _finished = true;
                            return;
                        }
                    }
                }
            }

            LoggerFactory.GetLogger("ArchiveActions").LogInfo("99 " + CheckLogicDriveRequest.CheckLogicDriveAnswerResult.SettingsNotFound);
            _queue.Enqueue(new CheckLogicDriveRequest.CheckLogicDriveAnswer(_request.checkLogicDriveRequestType, CheckLogicDriveRequest.CheckLogicDriveAnswerResult.SettingsNotFound));
            _finished = true;
        }

        /// <summary>
        /// A background task waits on the event with a 5-second timeout and enqueues a
        /// KeepAliveEvent each time the wait times out. So a 12-second delete queues two events.
        /// Setting the event and then waiting on the task makes sure no keep-alive is queued after
        /// this method returns.
        /// </summary>
        private void TryDeleteDirectoryWithFilesAndSendKeepAliveEvents()
        {
            ManualResetEventSlim mre = new ManualResetEventSlim(false);
            Task kav = new Task(() =>
            {
                while (!mre.Wait(5000))
                {
                    _queue.Enqueue(new KeepAliveEvent());
                }
            }, TaskCreationOptions.LongRunning);

            kav.Start();
            DirectoryHelper.TryDeleteDirectoryWithFiles(Path.Combine(_request.drive.DriveName,
                _request.drive.Path));
            mre.Set();
            kav.Wait();
        }

        protected override void _PrepareDataForSending(CheckLogicDriveRequest request)
        {
        }

        /// <summary>
        /// Reports false while any queued item is still unsent, even after `_finished`, so the
        /// final answer is never cut off. Any exception, including the one thrown once `_queue` is
        /// null after release, counts as done.
        /// </summary>
        protected override bool _WorkDone
        {
            get
            {
                try
                {
                    if (_queue.Count > 0)
                        return false;
                    else
                    {
                        if (_finished)
                        {
                            return true;
                        }
                    }
                    return false;
                }
                catch (Exception ex)
                {
                    LoggerFactory.LogException(ex, "");
                    return true;
                }
            }
        }

        protected override void _Release()
        {
            _queue = null;
        }

        /// <summary>
        /// Callers with configure rights pass straight away. Everyone else must authenticate as
        /// super user, and a failed attempt runs the anti-flood check before the authentication
        /// error is returned.
        /// </summary>
        protected override Exception _ValidateRequestSafe(CheckLogicDriveRequest request)
        {
            if (_authorizator.CanConfigure(AuthInfo))
            {
                return null;
            }

            if (!_authorizator.AuthenticateSuperUser(AuthInfo))
            {
                CheckAntiFloodWhenIncorrectLoginOrPassword();
                return new ServerRequestErrorException(Strings.Common.MsgWrongAuthentificate);
            }

            return null;
        }
    }
}

/// <summary>
/// Registered under the request name "mobile" but inherits all of its behaviour from
/// SiteRawRequestProcessor.
/// </summary>
[RawRequestProcessorRegInfo(NeedAuth = false, NeedLicense = false, RequestName = "mobile",
    RequestProcessorType = typeof(MobileRawRequestProcessor))]
class MobileRawRequestProcessor : SiteRawRequestProcessor
{
    public MobileRawRequestProcessor(PlatformServicesProvider platformServicesProvider,
        IServerSettingsCache serverSettingsCache,
        VideoServerProvider videoServerProvider)
        : base(platformServicesProvider, serverSettingsCache, videoServerProvider)
    {
    }
}


[RawRequestProcessorRegInfo(NeedAuth = false, NeedLicense = false, RequestName = "site",
    RequestProcessorType = typeof(SiteRawRequestProcessor))]
class SiteRawRequestProcessor : HttpHandlerBase
{
    /// <summary>
    /// A request carrying a counter above this value is refused. Counters 0 to 4 are forwarded, so
    /// one request can be proxied at most five times.
    /// </summary>
    private const int _maxLifeTimeForRequest = 4;
    /// <summary>
    /// Forwarding uses twice this value, 30000 by default. Being protected and non-readonly, it can
    /// be changed by derived handlers.
    /// </summary>
    protected int RequestTimeout = 15000;
    readonly PlatformServicesProvider _platformServicesProvider;
    readonly VideoServerProvider _videoServerProvider;
    /// <summary>
    /// Read once from the cache in the constructor. A null value disables both the gateway ban and
    /// the proxy ban, and requests are then proxied.
    /// </summary>
    readonly ServerSettings _serverSettings;

    public SiteRawRequestProcessor(PlatformServicesProvider platformServicesProvider,
        IServerSettingsCache serverSettingsCache,
        VideoServerProvider videoServerProvider)
    {
        _platformServicesProvider = platformServicesProvider;
        _videoServerProvider = videoServerProvider;
        _serverSettings = serverSettingsCache.GetCachedServerSettings();
    }

    protected override void AddCorsHeaders()
    {
        // Allows any origin and any request header.
        _GetResponse().AddHeader("Access-Control-Allow-Origin", "*");
        _GetResponse().AddHeader("Access-Control-Allow-Headers", "*");
    }

    /// <summary>
    /// A gateway ban answers 403 before any address lookup. Otherwise the host taken from the
    /// request URL is turned into a gateway address, and an empty result answers 404.
    /// </summary>
    public override void ProcessRequest()
    {
        EventLog.Log("HttpSiteVideo");
        if (_serverSettings != null)
        {
            if (_serverSettings.GatewaySettings.ForbidGateway)
            {
                HttpResponseHelper.AnswerWithError(_GetContext()._GetResponse(), HttpStatusCode.Forbidden, "MacroscopGateway is forbidden");
                return;
            }
        }

        GatewayResolver macroscopGatewayServer =
            _videoServerProvider.GetGatewayResolver();
        string site = UrlHelper.GetHostFromUrl(_GetRequest().GetUrl()
            .ToString());
        string redirectAddr =
            macroscopGatewayServer
                .FormatMacroscopWebRequestForExtension(site);
        if (string.IsNullOrEmpty(redirectAddr))
        {
            string mes = "Error receiving Macroscopgateway address, the application may not work.Close the request.";
            LoggerFactory.LogMessage(mes);

            HttpResponseHelper.AnswerWithError(_GetContext()._GetResponse(), HttpStatusCode.NotFound, "MacroscopGateway not found");

            return;
        }

        if (_serverSettings == null || !_serverSettings.GatewaySettings.ForbidProxy)
        {
            RedirectRequestToGateway(redirectAddr);
        }
        else
        {
            // если прокси запрещено использовать
            _GetRequest().GetInputStream().Close();
            // When proxying is banned, the request body is closed unread and the client is
            // redirected to the gateway address with the original query string appended.
            _GetResponse().Redirect(redirectAddr + _GetRequest().GetQuery());
            return;
        }
    }

    /// <summary>
    /// The counter header is read from the request, where a missing or non-numeric value gives 0.
    /// Above the limit an exception is thrown. Otherwise the value is incremented and written back
    /// into the request's headers before forwarding, so a request arriving with "4" is forwarded
    /// with "5", and one arriving with "5" is refused.
    /// </summary>
    private void RedirectRequestToGateway(string redirectAddr)
    {
        const string requestcontextkey = "rawrequestlifetime";
        int lifetime;
        int.TryParse(_GetRequest().GetHeaders()[requestcontextkey], out lifetime);
        if (lifetime > _maxLifeTimeForRequest)
        {
            string mes =
                $"Detectively looping a request for ageli, lifetime = {lifetime}";
            LoggerInstance.LogError(mes);
            throw new ServerRequestException(mes);
        }

        lifetime++;
        _GetRequest().GetHeaders()[requestcontextkey] = lifetime.ToString();

        PlatformServices platformServices = _platformServicesProvider.GetPlatformServices();

        // Network and stream errors while forwarding are logged at debug level only and not
        // rethrown, so such failures never reach the caller of ProcessRequest.
        try
        {
            HttpResponseHelper.RedirectRequestToGatewayByAltNameWithTimeout(_GetContext(),
                platformServices, redirectAddr, RequestTimeout * 2, CancellationToken.None);
        }
        catch (WebException wex)
        {
            LoggerInstance.LogDebug(wex.Message);
        }
        catch (IOException wex)
        {
            LoggerInstance.LogDebug(wex.Message);
        }
    }
}
