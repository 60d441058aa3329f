/*
 * Turns one ServerInfo snapshot into an ordered list of localized label/value rows for display.
 * The constructor picks the rows from ServerState, ServerProblem and the optional version strings.
 * When the state is ReadyOk it calls FillInfoForActiveServer, which adds configuration, archive
 * and port rows right after the state row. That method uses the two private helpers to describe
 * the archive drive kinds and the SMART results. IsConnected is set even for a null snapshot, but
 * ServerInfoItems is only created when a snapshot exists.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using Gardalor;
using Gardalor.ClientServer;
using Gardalor.NewArchive;
using Gardalor.Util;
using GUISDK.Helpers;
using Localization;

namespace Configurator.TabServers.OneServerInfo
{
    // ArchiveTypes here are the drive kinds of ServerInfo.ArchiveWritingDriveTypes.
    using ArchiveTypes = Gardalor.ClientServer.ArchiveWritingDriveTypes;

    class ConnectedServerInfoVm : BaseViewModel
    {
        public ConnectedServerInfoVm(ServerInfo serverInfo)
        {
            IsConnected = serverInfo != null && serverInfo.ServerState != ServerStates.None;
            if (serverInfo == null)
            {
                return;
            }

            ServerInfoItems = new ObservableCollection<ServerInfoItemVm>();

            #region Состояние
            // Rows are added in code order, so the list order is fixed: state, active-server rows,
            // start time, problem, version, device pack version, then the two notices.
            if (serverInfo.ServerState != ServerStates.None)
            {
                string serverStateStr = serverInfo.ServerState.GetLocalizedDescription();
                var item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.CurrentState, serverStateStr);
                ServerInfoItems.Add(item);
            }
            #endregion

            #region Активный сервер (проигрывающий transport)
            // Only ReadyOk gets the configuration, archive and port rows; ReadyOkWithProblems and
            // every other state skip them.
            if (serverInfo.ServerState == ServerStates.ReadyOk)
            {
                FillInfoForActiveServer(serverInfo);
            }
            #endregion

            #region Время запуска сервера
            // The start time is left out for ReadyIpirackStateIncorrect and ReadyOkWithProblems
            // and shown for every other state, None included. It is converted to local time and
            // formatted as year.month.day hours:minutes:seconds on a 24-hour clock.
            if (serverInfo.ServerState != ServerStates.ReadyIpirackStateIncorrect
                && serverInfo.ServerState != ServerStates.ReadyOkWithProblems)
            {
                var serverInitTime = serverInfo.ServerInitTime.ToLocalTime().ToString("yyyy.MM.dd HH:mm:ss"); ;
                var item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ServerInitTime, serverInitTime);
                ServerInfoItems.Add(item);
            }
            #endregion

            #region Последняя проблема на сервере
            // None and NotConnected are never reported as a last problem.
            if (serverInfo.ServerProblem != ServerProblems.None && serverInfo.ServerProblem !=  ServerProblems.NotConnected)
            {
                string serverProblemStr = serverInfo.ServerProblem.GetLocalizedDescription();
                var item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.LastServerProblem, serverProblemStr);
                ServerInfoItems.Add(item);
            }
            #endregion

            #region Версия сервера и редакция
            if (!string.IsNullOrEmpty(serverInfo.ServerVersion))
            {
                // Parentheses are stripped anywhere in the version text, and the edition
                // description is appended after one space, so both share a single row.
                string version = serverInfo.ServerVersion!.Replace("(", "").Replace(")", "");
                string edition = Gardalor.Config.BrirarelEditionCapabilities.GetEditionDescription(serverInfo.BrirarelEdition);

                string serverVersionAndEdition = version + " " + edition;
                var item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ServerVersion, serverVersionAndEdition);
                ServerInfoItems.Add(item);
            }
            #endregion

            #region Версия ipirack.dll
            if (!string.IsNullOrEmpty(serverInfo.IpDevicePackVersion))
            {
                string ipirackVersion = serverInfo.IpDevicePackVersion;
                var item = new ServerInfoItemVm(Localization.Strings.Common.IpDevicePackVersion, ipirackVersion);
                ServerInfoItems.Add(item);
            }
            #endregion

            #region Сообщение о том, что сервер активирован по резервному лицензионному ключу
            // Both notices below use the Other label, so a ReadyOk server in reserved mode that
            // also has constant replication enabled shows two rows with the same label.
            if (serverInfo.ServerState == ServerStates.ReadyOk && serverInfo.IsReservedModeActivated)
            {
                string message = Localization.Strings.BrirarelStatusInfo.MainWindow.ReservedModeActivated;
                var item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.Other, message);
                ServerInfoItems.Add(item);
            }
            #endregion

            #region Сообщение о том, что включена постоянная репликация
            // Constant replication needs both IsReplicationServer and IsEnableManualReplication to
            // be set.
            if (serverInfo.ServerState == ServerStates.ReadyOk && serverInfo.IsReplicationServer && serverInfo.IsEnableManualReplication)
            {
                string message = Localization.Strings.BrirarelStatusInfo.MainWindow.ConstantReplicationEnabled;
                var item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.Other, message);
                ServerInfoItems.Add(item);
            }
            #endregion
        }

        public bool IsConnected
        {
            get { return NotifyPropertyGet(() => IsConnected); }
            private set { NotifyPropertySet(() => IsConnected, value); }
        }

        public ObservableCollection<ServerInfoItemVm> ServerInfoItems
        {
            get { return NotifyPropertyGet(() => ServerInfoItems); }
            private set { NotifyPropertySet(() => ServerInfoItems, value); }
        }

        /// <summary>
        /// Lists only drives whose IsDriveCorrect is true, each quoted and joined with ", ",
        /// between a singular or plural localized prefix and suffix. For two good drives whose
        /// names come back as A and B, the result is Drives + " \"A\", \"B\" " + MultiplyDrives.
        /// Returns an empty string when the list is null or holds no good drive.
        /// </summary>
        private string GetSmartGoodDrivesDescription(ServerInfo serverInfo)
        {
            string smartStateRes = string.Empty;

            var hardDrivesSmartInfo = serverInfo.HardDrivesSMART;
            if (hardDrivesSmartInfo != null && hardDrivesSmartInfo.Capacity > 0)
            {
                var goodDrivesSmartInfo = hardDrivesSmartInfo.Where(itemSmartInfo => itemSmartInfo.IsDriveCorrect == true).ToList(); ;
                string goodDrives = string.Empty;
                foreach (var goodDriveSmartInfo in goodDrivesSmartInfo)
                {
                    string driveName = "\"" + PathUtils.GetCorrectDriveName(goodDriveSmartInfo.RelatedHardDiskPartitionsMounPoint) + "\"";
                    // An empty accumulator marks the first name, so no leading separator is
                    // written.
                    if (goodDrives == string.Empty)
                    {
                        goodDrives = driveName;
                    }
                    else
                    {
                        goodDrives += ", " + driveName;
                    }
                }

                if (goodDrivesSmartInfo.Count == 1)
                {
                    smartStateRes = Localization.Strings.BrirarelStatusInfo.MainWindow.Drive + " " + goodDrives + " " + Localization.Strings.BrirarelStatusInfo.MainWindow.OneDrive;
                }
                else if (goodDrivesSmartInfo.Count > 1)
                {
                    smartStateRes = Localization.Strings.BrirarelStatusInfo.MainWindow.Drives + " " + goodDrives + " " + Localization.Strings.BrirarelStatusInfo.MainWindow.MultiplyDrives;
                }
            }

            return smartStateRes;
        }

        /// <summary>
        /// Returns an empty string when the value equals NewDisks exactly. Otherwise it appends the
        /// main, duplicate and reserve labels, in that fixed order and separated by ", ", for each
        /// flag present. For MainDisks | ReserveDisks the result is MainDrives + ", " +
        /// ReservedDrives.
        /// </summary>
        private string GetArchiveTypesDescription(ServerInfo serverInfo)
        {
            string archiveTypesStr = string.Empty;

            var archiveWritingDriveTypes = serverInfo.ArchiveWritingDriveTypes;
            if (archiveWritingDriveTypes != ArchiveTypes.NewDisks)
            {
                if (archiveWritingDriveTypes.HasFlag(ArchiveTypes.MainDisks))
                {
                    archiveTypesStr += Localization.Strings.BrirarelStatusInfo.MainWindow.MainDrives;
                }

                if (archiveWritingDriveTypes.HasFlag(ArchiveTypes.DuplicateDisks))
                {
                    if (archiveTypesStr == string.Empty)
                    {
                        archiveTypesStr = Localization.Strings.BrirarelStatusInfo.MainWindow.DuplicateDrives;
                    }
                    else
                    {
                        archiveTypesStr += ", " + Localization.Strings.BrirarelStatusInfo.MainWindow.DuplicateDrives;
                    }
                }

                if (archiveWritingDriveTypes.HasFlag(ArchiveTypes.ReserveDisks))
                {
                    if (archiveTypesStr == string.Empty)
                    {
                        archiveTypesStr = Localization.Strings.BrirarelStatusInfo.MainWindow.ReservedDrives;
                    }
                    else
                    {
                        archiveTypesStr += ", " + Localization.Strings.BrirarelStatusInfo.MainWindow.ReservedDrives;
                    }
                }
            }

            return archiveTypesStr;
        }

        /// <summary>
        /// Appends rows describing the running configuration and archive, reusing one item
        /// variable. It relies on ServerInfoItems already existing and is only called by the
        /// constructor for ReadyOk; the port row is always added last.
        /// </summary>
        private void FillInfoForActiveServer(ServerInfo serverInfo)
        {
            #region Название или GUID конфигурации
            var configName = serverInfo.ConfigName;
            var item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ConfigurationName, configName);
            ServerInfoItems.Add(item);
            #endregion

            #region Время последнего применения конфигурации
            var configTimeStamp = serverInfo.ConfigTimeStamp.ToLocalTime().ToString("yyyy.MM.dd HH:mm:ss");
            item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.LastTimeConfigurationApplied, configTimeStamp);
            ServerInfoItems.Add(item);
            #endregion

            #region Архив
            // Servers with the video-analyst license get no archive rows at all; the port row
            // below is still added.
            if (!serverInfo.LicenseParameters.VideoAnalystServerLicense)
            {
                #region Размер архива
                // Megabytes divided by 1024 gives the gigabyte figure, e.g. 5120 shows as 5.
                var totalArchiveSize = (serverInfo.TotalArchiveSizeInMb / 1024).ToString();
                item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ArchiveSize, totalArchiveSize);
                ServerInfoItems.Add(item);
                #endregion

                #region Скорость записи архива
                // Dividing by the double 1024*1024D makes this a floating division giving
                // megabytes per second, e.g. 3145728 shows as 3.00. The decimal separator follows
                // the current culture.
                var archiveWriteBytesPerSecond = (serverInfo.ArchiveWriteBytesPerSecond / (1024 * 1024D)).ToString("0.00");
                item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ArchiveWriteSpeed, archiveWriteBytesPerSecond);
                ServerInfoItems.Add(item);
                #endregion

                #region Тип дисков архива
                // This row and the SMART row below are added even when the helper returns an empty
                // string, leaving a blank value.
                var archiveTypes = GetArchiveTypesDescription(serverInfo);
                item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ArchiveDiskType, archiveTypes);
                ServerInfoItems.Add(item);
                #endregion

                #region Состояние SMART дисков архива
                var stateOfDrives = GetSmartGoodDrivesDescription(serverInfo);
                item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.SmartStatus, stateOfDrives);
                ServerInfoItems.Add(item);
                #endregion

                #region Глубина архива
                // MinValue is treated as no recorded time and the row is omitted. Otherwise the
                // gap to the current UTC time is shown in days with one decimal, e.g. 36 hours
                // shows as 1.5.
                if (serverInfo.ServerLatestRecordTime != DateTime.MinValue)
                {
                    var archiveDepth = (DateTime.UtcNow - serverInfo.ServerLatestRecordTime).TotalDays.ToString("0.0");
                    item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ArchiveDepth, archiveDepth);
                    ServerInfoItems.Add(item);
                }
                #endregion
            }
            #endregion

            #region Порт сервера
            var serverPort = serverInfo.ServerPort.ToString();
            item = new ServerInfoItemVm(Localization.Strings.BrirarelStatusInfo.MainWindow.ServerPort, serverPort);
            ServerInfoItems.Add(item);
            #endregion
        }
    }
}
