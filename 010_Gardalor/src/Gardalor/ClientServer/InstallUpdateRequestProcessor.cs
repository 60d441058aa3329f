/*
 * Receives an update archive in chunks over a streamed request, then installs it by launching an
 * external updater program and shutting this server down. Each request carries one chunk. The
 * first chunk recreates a temp updater folder, copies the main directory into its Backup subfolder
 * and creates the archive file. Later chunks are appended only at the exact current file length.
 * The last chunk triggers extraction, a check for the updater executable and the New folder, and
 * the launch. The watchdog session is closed at the start of every chunk and flushed again on each
 * failure path. After a successful launch, the reply queue drains and _Release kills the related
 * processes and exits the application.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Registered so that it needs authentication but no config or license, accepts clients of a
    /// different version, and may run while the server is in an incorrect state.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = false, NeedLicense = false, NeedSameVersion = false, CanExecuteWhenIncorrectState = true)]
    internal class InstallUpdateRequestProcessor : StreamedRequestProcessor<InstallUpdateRequest, object>
    {
        private readonly PlatformServicesProvider _platformServicesProvider;
        private readonly ApplicationTerminator _appTerminator;
        private readonly IAuthorizator _authorizator;
        private readonly IWatchdogService _watchdogService;
        private readonly IPlatformEnvironmentService _platformEnvironmentService;

        /// <summary>
        /// Absolute temp folder that holds the archive, the extracted updater with its New folder,
        /// and the Backup copy; it is deleted and recreated on each first chunk.
        /// </summary>
        private readonly string _updaterPath;

        /// <summary>
        /// Reply queue read by the base class through queueReader; one ServerTransferComplete goes
        /// in per accepted non-final chunk and one after a successful launch, and its emptiness
        /// drives _WorkDone.
        /// </summary>
        private DataQueue<object> _queue; // queue for send
        /// <summary>
        /// Set only once the updater process has started; it decides whether the watchdog is
        /// restarted and whether _Release kills processes and exits.
        /// </summary>
        private bool _isSuccess;
        
        /// <summary>
        /// Both paths are recomputed from the properties at the start of every chunk, before any
        /// file work.
        /// </summary>
        private string _updaterArchive;
        private string _updaterApp;
        private readonly IMcLogger _logger;

        public override string ToString()
        {
            return "InstallUpdateRequestProcessor";
        }

        internal const string UpdaterNewVersionFolderName = "New";
        internal const string UpdaterBackupVersionFolderName = "Backup";

        /// <summary>
        /// A new array on each read; it includes the server itself, and _Release skips the current
        /// process by id.
        /// </summary>
        private string[] ProcessesToKill
        {
            get
            {
                return new[]
                {
                    UtilitiesFileNames.Gardalor_Server, 
                    UtilitiesFileNames.Configurator, 
                    UtilitiesFileNames.Gardalor_Tune_UI, 
                    UtilitiesFileNames.Gardalor_Tune_Map_Editor, 
                    UtilitiesFileNames.Gardalor_VAQ, 
                    UtilitiesFileNames.Gardalor_Administrator_UI, 
                    UtilitiesFileNames.WCFDataExchanger, 
                    UtilitiesFileNames.GardalorSvcUtil, 
                    UtilitiesFileNames.Gardalor_Operative_UI, 
                    UtilitiesFileNames.GardalorTuneExchanger,
                    UtilitiesFileNames.VideoStreamCommunication,
                    UtilitiesFileNames.Gardalor_Archiver_Windows,
                    UtilitiesFileNames.Gardalor_Archiver,
                    UtilitiesFileNames.Gardalor_Network_Utility   // В архиваторе этот процесс иногда запускается с задержкой, потому при перезапуске сервера он может еще не быть запущен.
                };
            }
        }

        /// <summary>
        /// Assigning queueReader ties the base class's sending to _queue, so every reply must go
        /// through this queue.
        /// </summary>
        public InstallUpdateRequestProcessor(PlatformServicesProvider platformServicesProvider, ApplicationTerminator appTerminator, IAuthorizator authorizator, IWatchdogService watchdogService)
        {
            _updaterPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), UtilitiesFileNames.Gardalor_Updater);
            _logger = LoggerFactory.Instance();
            _platformEnvironmentService = platformServicesProvider.PlatformEnvironmentService;
            MaxSentObjects = 5;
            _queue = new DataQueue<object>(32, false, false);
            queueReader = _queue;

            _platformServicesProvider = platformServicesProvider;
            this._appTerminator = appTerminator;
            this._authorizator = authorizator;
            this._watchdogService = watchdogService;
        }

       
        /// <summary>
        /// Handles one chunk: stops the watchdog, writes the bytes, then either acknowledges the
        /// chunk or, on the last one, extracts and launches the updater.
        /// </summary>
        protected override void _Initialize(InstallUpdateRequest request)
        {
            // The watchdog is stopped before any disk work. Every failure branch below restarts
            // it, while the success path leaves it stopped because the process is about to exit.
            StopWatchdog();

            try
            {
                _updaterArchive = UpdaterArchive;
                _updaterApp = UpdaterApp;

                // A rejected chunk enqueues no reply, so the queue stays empty and the processor
                // is treated as done.
                if (WriteUpdateFile(request) == false) { StartWatchdogTask(); return; }

                if (request.IsLastPacket == false)
                {
                    this._queue.Enqueue(new ServerTransferComplete());
                }
                else
                {
                    this._logger.LogInfo("Save the archive with the update to the disk: " + this._updaterArchive);
                    this.ExtractZip();
                    // LaunchUpdate runs only when both the executable and the New folder were
                    // extracted. If the start fails, _isSuccess stays false and the watchdog is
                    // restarted on the next line.
                    if (this.CheckExistance()) this.LaunchUpdate();
                    if (!this._isSuccess) StartWatchdogTask();
                }
            }
            catch (Exception exception)
            {
                LoggerFactory.LogException(exception, "");
                this._logger.LogException(exception, "Error update.");
                StartWatchdogTask();
            }
        }

        /// <summary>
        /// Waits at most 30 seconds for CloseSessionAsync. If it times out, Wait returns false and
        /// the update carries on. Any exception, including one wrapped by Wait, is logged and
        /// swallowed so that the update is not blocked.
        /// </summary>
        private void StopWatchdog()
        {
            try
            {
                const int msToStopWatchdog = 30000;
                _watchdogService.CloseSessionAsync().Wait(msToStopWatchdog);
            }
            catch (Exception e)
            {
                LoggerFactory.Instance("Watchdog")
                    .LogException(e, "Error occurred while stop watchdog before update server in " + ToString());
            }
        }
        
        /// <summary>
        /// Fire-and-forget: the caller does not wait for FlushAsync, and its failures are only
        /// logged.
        /// </summary>
        private void StartWatchdogTask()
        {
            Task.Run(async () =>
            {
                try
                {
                    await _watchdogService.FlushAsync();
                }
                catch (Exception e)
                {
                    LoggerFactory
                        .Instance("Watchdog")
                        .LogException(e, "Error occurred while start watchdog after update server in " + ToString());
                }
            });
        }

        /// <summary>
        /// ovverride in derivers if needed
        /// </summary>
        /// <param name="request"></param>

        protected override void _PrepareDataForSending(InstallUpdateRequest request)
        {
        }

        /// <summary>
        /// checks of file existance
        /// </summary>
        /// <returns></returns>

        private bool CheckExistance()
        {
            // Both checks look under _updaterPath, where ExtractZip unpacked the archive, so the
            // archive must contain the updater executable and a New folder at its root.
            if (!System.IO.File.Exists(this._updaterApp))
            {
                this._logger.LogInfo("The archive contains the update program (" + this._updaterApp + "), the update will be interrupted");
                return false;
            }

            if (!System.IO.Directory.Exists(System.IO.Path.Combine(this._updaterPath, UpdaterNewVersionFolderName)))
            {
                this._logger.LogInfo("The archive contains a folder with a new version (" + System.IO.Path.Combine(this._updaterPath, UpdaterNewVersionFolderName) + "), the update will be interrupted");
                return false;
            }
            return true;
        }

        /// <summary>
        /// extract archive
        /// </summary>

        private void ExtractZip()
        {
            // Extracts next to the archive and the Backup folder inside the same temp folder.
            _platformServicesProvider.ZipNetService.ExtractZip(_updaterArchive, _updaterPath);
            _logger.LogInfo("Removed the contents of the archive");
        }

        /// <summary>
        /// Updatet file
        /// </summary>

        private string UpdaterApp
        {
            get
            {
                return System.IO.Path.Combine(_updaterPath, UtilitiesFileNames.Gardalor_Updater + ".exe");
            }
        }

        /// <summary>
        /// Starts the updater hidden, with its arguments. Only a successful start marks success and
        /// queues the final reply.
        /// </summary>
        private void LaunchUpdate()
        {
            var updaterApp = UpdaterApp;
            var argString = ArgString;

            // Because updaterApp is an absolute path under the temp folder, Path.Combine returns
            // it unchanged, and FileName is then set to the same value.
            var procInfo = new System.Diagnostics.ProcessStartInfo(System.IO.Path.Combine(ApplicationMode.GetMainDirectory(), updaterApp))
            {
                // UseShellExecute must be false for the standard stream redirection and
                // CreateNoWindow to apply.
                Arguments = argString,
                FileName = updaterApp,
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardInput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            };
            
            if (TryToStartProcess(procInfo))
            {
                _logger.LogInfo("The update program is running successfully.");
                _isSuccess = true;
                // Once this reply is read, the queue is empty, _WorkDone turns true and _Release
                // performs the shutdown.
                _queue.Enqueue(new ServerTransferComplete());
            }
        }

        /// <summary>
        /// Converts any start exception into a logged false, so LaunchUpdate never throws for a
        /// failed start.
        /// </summary>
        private bool TryToStartProcess(System.Diagnostics.ProcessStartInfo procInfo)
        {
            try
            {
                _platformServicesProvider.ApplicationStarter.StartProcess(procInfo);
                return true;
            }
            catch (Exception exception)
            {
                _logger.LogException(exception, "Error when starting the update program.");
                return false;
            }
        }

        /// <summary>
        /// With temp folder T and main directory M this yields: -sourcefolder "T\New" -backupfolder
        /// "T\Backup" -destinationfolder "M" -pname "M\&lt;server file name&gt;", then -pargs
        /// "&lt;current command line&gt;" only when one exists, then -pwait "&lt;config file
        /// path&gt;".
        /// </summary>
        private string ArgString
        {
            get
            {
                return "-sourcefolder " + "\"" + System.IO.Path.Combine(_updaterPath, UpdaterNewVersionFolderName) + "\"" +
                       " -backupfolder " + "\"" + System.IO.Path.Combine(_updaterPath, UpdaterBackupVersionFolderName) + "\"" +
                       " -destinationfolder " + "\"" + ApplicationMode.GetMainDirectory() + "\"" + " -pname " + "\"" + System.IO.Path.Combine(ApplicationMode.GetMainDirectory(), UtilitiesFileNames.Gardalor_Server) + "\"" + " " +
                       (String.IsNullOrEmpty(_platformEnvironmentService.ApplicationCommandLine) ? String.Empty : "-pargs " + "\"" + _platformEnvironmentService.ApplicationCommandLine + "\"") + " -pwait " + "\"" + ApplicationMode.GetConfigFileFullPath() + "\"";
            }
        }

        /// <summary>
        /// write update file
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>

        private bool WriteUpdateFile(InstallUpdateRequest request)
        {
            // The first chunk resets all state on disk; any archive left by an earlier, unfinished
            // transfer is discarded here.
            if (request.IsFirstPacket)
            {
                this._logger.LogInfo("Request a request to update Brirarel Server");
                // The recursive delete can throw if files are locked; that exception reaches the
                // catch in _Initialize.
                if (System.IO.Directory.Exists(this._updaterPath))
                {
                    this._logger.LogInfo("Existing folder detected " + this._updaterPath + "trying to delete");
                    System.IO.Directory.Delete(this._updaterPath, true);
                }

                // Rechecks existence so that a folder that is still present aborts the update
                // instead of mixing old and new files.
                if (System.IO.Directory.Exists(this._updaterPath))
                {
                    this._logger.LogInfo("Failed to delete the folder " + this._updaterPath + ", the update will be interrupted");
                    return false;
                }

                System.IO.Directory.CreateDirectory(this._updaterPath);

                // copy current to %temp%Backup
                if (!Util.DirectoryHelper.TryCopyDirectory(ApplicationMode.GetMainDirectory(), System.IO.Path.Combine(this._updaterPath, UpdaterBackupVersionFolderName)))
                {
                    // continue update without backup
                    this._logger.LogInfo("Error when filling the folder with backup (" + System.IO.Path.Combine(this._updaterPath, UpdaterBackupVersionFolderName) + "), still continue the update");
                }

                this._logger.LogInfo("Record file with update to disk.");
                // File.Create overwrites any existing file, and the whole first chunk is written
                // from offset zero.
                using (System.IO.FileStream fileStream = System.IO.File.Create(this._updaterArchive))
                {
                    fileStream.Write(request.Bytes, 0, request.Bytes.Length);
                }
            }
            else
            {
                // A later chunk without an archive file means the first chunk was never stored, so
                // the transfer is rejected.
                if (System.IO.File.Exists(this._updaterArchive))
                {
                    using (System.IO.FileStream fileStream = System.IO.File.Open(this._updaterArchive, System.IO.FileMode.Open, System.IO.FileAccess.ReadWrite))
                    {
                        // Appends only in strict order. For example, after a 65536-byte first
                        // chunk, a chunk with BytesOffset 65536 is written, while a repeated chunk
                        // at 0 or a skipped one at 131072 is rejected with false.
                        if (fileStream.Length == request.BytesOffset)
                        {
                            fileStream.Position = request.BytesOffset;
                            fileStream.Write(request.Bytes, 0, request.Bytes.Length);
                        }
                        else
                        {
                            this._logger.LogInfo(String.Format("Failed to post a file with an update to disk.The current file has incorrect size (expected ={0} Byte, current ={1} Byte).", request.BytesOffset, fileStream.Length));
                            return false;
                        }
                    }
                }
                else
                {
                    this._logger.LogInfo("Failed to post a file with an update to disk.The file does not exist.");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// if return true, processor will be removed
        /// </summary>

        protected override bool _WorkDone
        {
            // The base class removes the processor once this returns true, that is, as soon as
            // every queued reply has been read.
            get
            {
                return this._queue.Count <= 0;
            }
        }

        /// <summary>
        /// Always drops the queue. Only after a successful launch does it kill every listed process
        /// other than itself and then exit.
        /// </summary>
        protected override void _Release()
        {
            this._queue = null;
            if (this._isSuccess)
            {
                Thread.Sleep(500);
                
                foreach (var process in ProcessesToKill)
                {
                    // Errors are caught per process name, so one failing lookup does not stop the
                    // remaining kills.
                    try
                    {
                        System.Diagnostics.Process[] procs = _platformServicesProvider.ApplicationStarter.GetAllProcessesByName(new ProcessName(process));
                        int currentProcId;

                        // Gets the id inside using so that the Process handle for this process is
                        // disposed straight away.
                        using (var currentProcess = System.Diagnostics.Process.GetCurrentProcess())
                        {
                            currentProcId = currentProcess.Id;
                        }

                        if (procs != null)
                        {
                            foreach (var proc in procs)
                            {
                                if (proc.Id != currentProcId)
                                {
                                    // Each kill waits up to 60 seconds for the process to end. A
                                    // failure is logged and the loop moves on to the next process.
                                    try
                                    {
                                        proc.Kill();
                                        proc.WaitForExit(60000); // Максимальное ожидание 
                                    }
                                    catch (Exception e)
                                    {
                                        LoggerFactory.LogException(e, "");
                                    }
                                }
                            }

                            // Disposes every returned handle, including any entry for this process
                            // that was skipped above.
                            foreach (var proc in procs)
                            {
                                proc.Dispose();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        LoggerFactory.LogException(e, "nvr86523426");
                    }
                }

                // Exit runs on the thread pool, so _Release returns before the application
                // terminates.
                Task.Run(() => this._appTerminator.Exit(0, "")); // закрылось не по кнопке ‘Закрыть’, а самостоятельно
            }
        }

        /// <summary>
        /// Returns the error instead of throwing it. A null result means the request is accepted.
        /// </summary>
        protected override Exception _ValidateRequestSafe(InstallUpdateRequest request)
        {
            // The update is refused outright when the current server edition does not support it,
            // before credentials are checked.
            if (!BrirarelEditionCapabilities.IsSupportUpdate(BrirarelEditionCapabilities.GetCurrentServerEdition()))
            {
                return new Exception("The update version is not supported.");
            }

            // Either super-user credentials or configuration rights are enough to install an
            // update.
            if (_authorizator.AuthenticateSuperUser(request.AuthInfo) ||
                _authorizator.CanConfigure(request.AuthInfo))
                return null;

            // Failed credentials go through the anti-flood check before access is denied.
            CheckAntiFloodWhenIncorrectLoginOrPassword();
            return new ServerAccessDeniedException(GetType().Name);
        }

        private string UpdaterArchive
        {
            get
            {
                // The archive file extension comes from the platform environment service, so the
                // file name differs per platform.
                return System.IO.Path.Combine(this._updaterPath, UtilitiesFileNames.Gardalor_Updater + "." + _platformEnvironmentService.ArchiveFileExtention);
            }
        }
    }
}
