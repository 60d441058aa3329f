/*
 * Validates and applies a new server configuration sent by a client. The framework calls
 * _ValidateRequestSafe first, which loads the current settings and keeps them with the submitted
 * ones in two fields. ProcessRequestInternal then reads those fields, so the two calls must run in
 * that order on the same instance. Validation checks authorization, per-drive archive limits
 * against the real disk size, the configuration version, the schema fingerprint, and whether a
 * network drive still used for the archive is being removed. Applying sends a config-applied
 * event, swaps the SSL certificate if needed, detaches removed network drives and stores the new
 * settings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Gardalor.Config;
using Gardalor.Security;
using Gardalor.RealTimeFrameProviding;
using Localization;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Обработчик запросов ApplyServerSettingsRequest.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = false, NeedLicense = false, NeedSameVersion = true, CanExecuteWhenIncorrectState = true)]
    public class ApplyServerSettingsRequestProcessor : RequestProcessor<ApplyServerSettingsRequest>
    {
        private readonly PlatformServicesProvider _platformServicesProvider;
        private readonly IAuthorizator _authorizator;
        private readonly ServerStatesManager _serverStatesManager;
        private readonly VideoServerProvider _videoServerProvider;
        private readonly CoreEventsDistributor _coreEventsDistributor;
        private readonly SslCertificateController _serverSideSslCertificateController;

        /// <summary>
        /// Lower limit in MB for each archive drive's MaxArchiveSize.
        /// </summary>
        private const int ArcMinMaxSize = 1000;
        /// <summary>
        /// Lower limit in MB for each archive drive's MinFreeSpace.
        /// </summary>
        private const int MinDriveFreeSpace = 1000;
        /// <summary>
        /// Settings in force before this request; filled during validation and may be null when the
        /// server has none yet.
        /// </summary>
        private ServerSettings _currentSettings;
        /// <summary>
        /// Submitted settings; filled during validation and applied, with an updated certificate,
        /// in ProcessRequestInternal.
        /// </summary>
        private ServerSettings _appliedSettings;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public ApplyServerSettingsRequestProcessor
            (PlatformServicesProvider platformServicesProvider,
            IAuthorizator authorizator,
            ServerStatesManager serverStatesManager,
            VideoServerProvider videoServerProvider,
            CoreEventsDistributor coreEventsDistributor,
            SslCertificateController serverSideSslCertificateController)
        {
            _platformServicesProvider = platformServicesProvider;
            _authorizator = authorizator;
            _serverStatesManager = serverStatesManager;
            _videoServerProvider = videoServerProvider;
            _coreEventsDistributor = coreEventsDistributor;
            _serverSideSslCertificateController = serverSideSslCertificateController;
        }

        ///<inheritdoc cref="object.ToString()"/>
        public override string ToString()
        {
            return "ApplyServerSettingsRequestProcessor";
        }

        /// <summary>
        ///  Проверяет валидность запроса.
        /// </summary>
        protected override Exception _ValidateRequestSafe(ApplyServerSettingsRequest request)
        {
            // Both fields are set before any check, so they are already filled even when
            // validation returns an error.
            _currentSettings = _videoServerProvider.GetServerSettings();
            _appliedSettings = request.ServerSettings;

            LoggerHolder.ApplyConfigsLog.LogInfo(@"Apply server settings: Initialization.");

            if (_appliedSettings == null)
            {
                return new ServerRequestErrorException(Strings.ServerLib.ConfigIsNotSet);
            }

            // Either configuration rights or superuser authentication is enough, but a non-empty
            // login is also required below.
            bool authenticatedSuperUser = _authorizator.CanConfigure(request.AuthInfo) ||
                                          _authorizator.AuthenticateSuperUser(request.AuthInfo);

            if (string.IsNullOrEmpty(request.Login) || !authenticatedSuperUser)
            {
                LoggerHolder.ApplyConfigsLog.LogInfo(@"Apply server settings: Authorization error.");
                return new ServerRequestErrorException(Strings.Common.MsgWrongAuthentificate);
            }

            // Each archive drive must pass every check; the first failing drive stops validation
            // with its own error.
            foreach (var archiveDriveSettingse in _appliedSettings.archiveDrivesList)
            {
                var st = archiveDriveSettingse;

                if (st.MaxArchiveSize < ArcMinMaxSize)
                {
                    LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings: " +
                                  string.Format(@"Maximum archive size is incorrect for disk {0}." +
                                    @"The size should not be less {1} MB.", archiveDriveSettingse.DriveName,
                                    ArcMinMaxSize));

                    return new ServerRequestErrorException(string.Format(Strings.ServerLib.IncorrectMaxArchiveSize1,
                        archiveDriveSettingse.DriveName,
                        ArcMinMaxSize));
                }

                if (st.MinFreeSpace < MinDriveFreeSpace)
                {
                    LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings: " +
                                 string.Format(@"Incorrectly set minimum free disk space {0}." +
                                    @"The size should not be less {1} MB.",
                                    archiveDriveSettingse.DriveName, MinDriveFreeSpace));

                    return new ServerRequestErrorException(string.Format(@Strings.ServerLib.IncorrectMinArchiveSize1,
                        archiveDriveSettingse.DriveName,
                        MinDriveFreeSpace));
                }

                // When the drive service returns null for the name, the readiness and upper-bound
                // checks are skipped and only the two minimums apply.
                DriveInfo info = _platformServicesProvider.GetArchiveDrivesService().GetDriveInfoByName(archiveDriveSettingse.DriveName);

                if (info != null)
                {
                    if (!info.IsReady)
                    {
                        LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of Server Settings: It was not possible to apply the settings, because "
                                     + @"the problems with the archive disk (" + archiveDriveSettingse.DriveName + @"), the disc is not available.");
                        return new ServerRequestErrorException(Strings.ServerLib.UnavailableArchiveDrive + @" " + archiveDriveSettingse.DriveName);
                    }

                    // Bytes are converted to whole MB, e.g. a 500 GB disk of 536870912000 bytes
                    // gives 512000.
                    var totalSizeInMegabytes = (int)(info.TotalSize / 1024 / 1024);
                    if (totalSizeInMegabytes < 0)
                    {
                        LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings:" +
                                     string.Format(@"Disk {0} : d.TotalSize = {1} p.", archiveDriveSettingse.DriveName, info.TotalSize));
                    }

                    // The upper-bound checks apply only when the computed size is positive, so a
                    // zero or negative result skips them. E.g. on a 512000 MB disk, MaxArchiveSize
                    // 600000 is rejected and 400000 passes.
                    if (st.MaxArchiveSize > totalSizeInMegabytes && totalSizeInMegabytes > 0)
                    {
                        LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings:" +
                                     string.Format(@"Maximum archive size is incorrect for disk {0}." +
                                        @"Size should not be more {1} MB.", archiveDriveSettingse.DriveName,
                                        totalSizeInMegabytes));

                        return new ServerRequestErrorException(string.Format(@Strings.ServerLib.IncorrectMaxArchiveSize2,
                            archiveDriveSettingse.DriveName,
                            totalSizeInMegabytes));
                    }

                    if (st.MinFreeSpace > totalSizeInMegabytes && totalSizeInMegabytes > 0)
                    {
                        LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings:" +
                                     string.Format(@"Incorrectly set minimum free disk space {0}." +
                                        @"Size should not be more {1} MB.",
                                        archiveDriveSettingse.DriveName, totalSizeInMegabytes));

                        return new ServerRequestErrorException(string.Format(@Strings.ServerLib.IncorrectMinArchiveSize2,
                            archiveDriveSettingse.DriveName,
                            totalSizeInMegabytes));
                    }
                }
            }

            // When the current settings carry a non-empty VersionId, the submitted settings must
            // have the same one. A mismatch means they were built from an outdated copy of the
            // configuration.
            if (_currentSettings != null && (_currentSettings.VersionId != Guid.Empty && request.ServerSettings != null &&
                _currentSettings.VersionId != request.ServerSettings.VersionId))
            {
                LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings:Missing versions, try to apply outdated configuration.");
                return new ServerRequestErrorException(Strings.ServerLib.NewServerConfigIsVersionProblem);

            }

            var ver = SchemaVersionProvider.GetTypeFingerprint(typeof(ServerSettings));
            // A submitted schema version lower than the fingerprint of the server's ServerSettings
            // type is rejected. An equal or higher one passes.
            if (request.ServerSettingsSchemaVersion < ver)
            {
                LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings:Missing the versions of the scheme, an attempt to " +
                             @"apply a configuration with an outdated scheme. You need to check the version of the configurator.");
                return new ServerRequestErrorException(Strings.ServerLib.WrongServerSettingsSchema);
            }

            if (_currentSettings != null)
            {
                // Finds network drives present now but missing from the new list. E.g. current Y
                // and Z with only Z submitted leaves Y, and the request fails if the current
                // archive list has a drive named Y.
                var newDrivesLettersSet = new HashSet<string>(_appliedSettings.networkDrives.Select(drive => drive.DriveLetter));

                var lostDrives = _currentSettings.networkDrives.Where(drive => !newDrivesLettersSet.Contains(drive.DriveLetter));
                foreach (var removedNetworkDrive in lostDrives)
                {
                    if (_currentSettings.archiveDrivesList.Count(d => d.DriveName == removedNetworkDrive.DriveLetter) > 0)
                        return new ServerRequestNetworkDiskUsedException(Strings.ServerLib.WrongServerNetworkDiskSettings);
                }
            }

            LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings: initialization completed successfully.");
            return null;
        }

        /// <summary>
        /// Вызывается при выполнении запроса.
        /// </summary>
        protected override void ProcessRequestInternal(ApplyServerSettingsRequest request)
        {
            // The server is unblocked first so that the new settings are applied in an unblocked
            // state.
            if (_serverStatesManager.GetServerState() == ServerStates.Blocked)
            {
                LoggerHolder.ApplyConfigsLog.LogInfo(@"Unlock server before applying server settings");
                GlobalSettings.UnblockServer();
            }

            ExceptionLogger.LogAccessEvent(this, "New server settings are applied.");
            LoggerHolder.ApplyConfigsLog.LogInfo(@"Application of server settings: launched.");

            //Делаем оповещение до того как произошли изменения, так как все что требуется уже есть
            CoreEvent coreEvent = CoreEvent.CreateSystemEvent(
                new ServerConfigApplyEvent(ClientData.UserDomain), 
                InitiatorFactory.GetInitiator(SystemInitiatorTypes.Server), EventCategories.None);
            // The config-applied event is sent before any change is made, as the existing note
            // says.
            _coreEventsDistributor.DistributeCoreEvent(coreEvent);

            //Переносим изменения на сервере.
            SslCertificate updatedSslCertificate = UpdateSslCertificateIfNeed(_appliedSettings.SslCertificate);
            // The change event compares against the old certificate, and the updated one is then
            // written into the settings that get stored.
            DistributeSslCertificateChangedEventIfNeed(updatedSslCertificate);
            _appliedSettings.SslCertificate = updatedSslCertificate;
            // Drives are detached only when there were previous settings to compare with. The
            // validation step already refused removal of drives used by the archive.
            if (_currentSettings != null)
                DismountRemovedNetworkDrives(_currentSettings.networkDrives, _appliedSettings.networkDrives);

            _videoServerProvider.SetNewServerSettings(_appliedSettings);
        }

        /// <summary>
        /// Detaches every network drive whose letter is in the current list but not in the new one.
        /// Drives whose letters match are left mounted.
        /// </summary>
        private void DismountRemovedNetworkDrives(List<NetworkDriveSettings> currentNetworkDrives,
            List<NetworkDriveSettings> newNetworkDrives)
        {
            var newDrivesLettersSet = new HashSet<string>(newNetworkDrives.Select(drive => drive.DriveLetter));

            var lostDrives = currentNetworkDrives.Where(drive => !newDrivesLettersSet.Contains(drive.DriveLetter));
            var systemDisksManager = _platformServicesProvider.GetArchiveDrivesService();
            foreach (var removedNetworkDrive in lostDrives)
            {
                systemDisksManager.DetachNetworkDrive(removedNetworkDrive);
            }
        }

        /// <summary>
        /// Returns the certificate to store. If it carries Data, the controller's replacement
        /// result is used. A Default-type certificate is rebuilt from its DefaultInfo. Any other
        /// certificate, or null, is returned unchanged.
        /// </summary>
        private SslCertificate UpdateSslCertificateIfNeed(SslCertificate sslCertificate)
        {
            if (sslCertificate?.Data != null) //произошло внесение изменения информации в сертификат, или закачка нового
            {
                return _serverSideSslCertificateController.ReplaceSourceCertificate(sslCertificate);
            }

            if (sslCertificate != null && sslCertificate.Type == CertificateType.Default) //возвращаем сертификат по умолчанию
            {
                var info = sslCertificate.DefaultInfo;
                return new SslCertificate(CertificateType.Default, info, info);
            }

            return sslCertificate;
        }

        private void DistributeSslCertificateChangedEventIfNeed(SslCertificate updatedSslCertificate)
        {
            // No event is sent when there is no certificate or its Info.Name equals the current
            // one. With no current settings or certificate, the left side is null, so a named new
            // certificate does raise the event.
            if (updatedSslCertificate == null ||
                _currentSettings?.SslCertificate?.Info.Name == updatedSslCertificate.Info.Name)
                return;

            var evt = new SslCertificateChangedEvent(Environment.MachineName, updatedSslCertificate.Info.Name);
            string authUserDomain = string.Empty;
            // External users are identified by their display name in the initiator. For other
            // users this value stays empty.
            if (User.IsExternal)
                authUserDomain = User.DisplayName;

            var userInit = new UserInitiator(User.Id, ClientData.UserDomain, "", 0, authUserDomain);
            CoreEvent coreEvent = CoreEvent.CreateSystemEvent(evt, userInit, EventCategories.None);
            _coreEventsDistributor.DistributeCoreEvent(coreEvent);
        }
    }
}
