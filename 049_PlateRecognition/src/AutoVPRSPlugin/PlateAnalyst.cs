using System;
using System.IO;
using System.Linq;
using AutoVPRSPlugin.Core.Db;
using Gardalor;
using Gardalor.Analysis;
using PlateRecognition.Commands;
using PlateRecognition.Common;

namespace AutoVPRSPlugin
{
    /// <summary>
    /// The server side of a plate recognition engine's analyst on a channel. It answers the client's
    /// car database commands from the car database that its general settings and the channel's
    /// database id name (the engine's own database: "Vit" or "AutoMarshal", then "_" and the id), keeps
    /// the engine's settings file that the client imports, gives the settings dialog the engine's state with
    /// that file and checks a database server for it, and raises a PlateRecognizedEvent with the car and the groups of each plate read.
    /// </summary>
    public abstract class PlateAnalyst : VideoAnalyst
    {
        private CarDatabase _database;
        private Guid _channelId;

        /// <summary>The engine's name, which its car databases and its settings file take.</summary>
        protected abstract string EngineName { get; }

        protected ChannelSettings ChannelSettings { get; private set; }

        /// <summary>The engine's settings file, as the client last imported it.</summary>
        private string SettingsFilePath => Path.Combine(CarDatabase.Folder, EngineName + "Settings.xml");

        public override void Initialize(Guid channelId, IPluginAnalystToolSet analystToolSet, PluginEnvironment pluginEnv)
        {
            _channelId = channelId;
            PluginSettings settings = pluginEnv.pluginSettings;
            GeneralSettings generalSettings = settings.generalSettings as GeneralSettings ?? GeneralSettings.GetDefaultSettings();
            ChannelSettings = settings.channelSpecificSettings as ChannelSettings ?? DefaultChannelSettings();
            string dbId = ChannelSettings.DbId;
            _database = CarDatabase.Open(generalSettings, string.IsNullOrEmpty(dbId) ? EngineName : EngineName + "_" + dbId);
        }

        /// <summary>
        /// A car database command (answered with a CarCommandResult, IsCommandFail when the database
        /// failed) or a settings file to keep; other commands get no answer.
        /// </summary>
        public override object ProcessCommand(object command)
        {
            try
            {
                switch (command)
                {
                    case GetGroupsCommand _:
                        return new GetGroupsCommandResult(_database.GetGroups());
                    case GetRecordsComand _:
                        return new GetRecordsComandResult(_database.GetRecords());
                    case AddGroupCommand add:
                        _database.SaveGroup(add.CarGroup);
                        break;
                    case UpdateGroupCommand update:
                        _database.SaveGroup(update.Group);
                        break;
                    case RemoveGroupCommand remove:
                        _database.RemoveGroup(remove.CarGroup);
                        break;
                    case AddRecordCommand add:
                        _database.SaveRecord(add.CarRecord);
                        break;
                    case UpdateRecordCommand update:
                        _database.SaveRecord(update.CarRecord);
                        break;
                    case RemoveRecordCommand remove:
                        _database.RemoveRecord(remove.CarRecord);
                        break;
                    case ImportSettingsCommand import:
                        Directory.CreateDirectory(CarDatabase.Folder);
                        File.WriteAllLines(SettingsFilePath, import.FileContent.FileLines);
                        break;
                    default:
                        return null;
                }
                return new CarCommandResult();
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "The car database command " + command.GetType().Name + " failed on channel " + _channelId);
                switch (command)
                {
                    case GetGroupsCommand _:
                        return new GetGroupsCommandResult(new CarGroup[0], true);
                    case GetRecordsComand _:
                        return new GetRecordsComandResult(new CarRecord[0], true);
                    default:
                        return new CarCommandResult(true, errorMessage: e.Message);
                }
            }
        }

        /// <summary>The settings dialog's database check (CheckRemoteDbConnCommand): true when its server can be used.</summary>
        public override object GetAdditionalInfo(object[] args)
        {
            var check = args?.FirstOrDefault() as CheckRemoteDbConnCommand;
            return check == null ? null : (object)CarDatabase.CheckConnection(check.GeneralSettings);
        }

        /// <summary>The engine's settings file as the client last imported it (null before any import).</summary>
        protected string[] KeptSettingsFileLines()
        {
            return File.Exists(SettingsFilePath) ? File.ReadAllLines(SettingsFilePath) : null;
        }

        protected virtual ChannelSettings DefaultChannelSettings()
        {
            return ChannelSettings.GetDefaultSettings();
        }

        /// <summary>
        /// Raises the event of a plate read (saved in the archive) with the owner, the car and the
        /// groups of the database's car of that plate, if there is one (without them, logged, when the
        /// database can't be read).
        /// </summary>
        protected void RaisePlateRecognized(PlateRecognizedEvent plateEvent)
        {
            CarRecord car = null;
            try
            {
                car = plateEvent.IsUnrecognizedPlateEvent ? null : _database.GetRecords().FirstOrDefault(record => record.Like(plateEvent.PlateText));
            }
            catch (Exception e)
            {
                PlateRecognitionCommon.Logger.LogException(e, "The car of plate " + plateEvent.PlateText + " could not be looked up on channel " + _channelId);
            }
            if (car != null)
            {
                plateEvent.FirstName = car.CarOwnerFirstName;
                plateEvent.LastName = car.CarOwnerSecondName;
                plateEvent.Patronymic = car.CarOwnerThirdName;
                plateEvent.CarBrand = car.CarModel;
                plateEvent.CarColor = car.CarColor;
                plateEvent.AdditionalInfo = car.AdditionalInfo;
                plateEvent.Groups = string.Join(", ", car.Groups.Select(group => group.Name));
            }
            GenerateEvent(plateEvent, true);
        }
    }
}
