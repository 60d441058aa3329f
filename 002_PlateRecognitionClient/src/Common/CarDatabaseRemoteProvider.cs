/*
 * Sends plate database commands (list, add, remove and update for records and for groups) to one
 * analyst plugin over one channel, and turns the reply for that channel into a typed result or an
 * exception. Each public method builds a command object and hands it to ReceiveAsync. ReceiveAsync
 * runs the blocking channel call on a long-running task, picks out this channel's reply and checks
 * its failure flags. Both constructors settle the channel first, and the analyst id is always
 * worked out from that channel rather than taken from the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Gardalor;
using PlateRecognition.Commands;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Common
{
    class CarDatabaseRemoteProvider : ICarDatabaseRemoteProvider
    {
        private readonly Guid _channelId;
        private readonly Guid _analystId;
        private readonly IPluginClientToolSet _pluginToolSet;

        public CarDatabaseRemoteProvider(IPluginClientToolSet pluginToolSet, Guid analystPluginId, Guid channelIdOrEmpty)
        {
            // Only the two known analyst plugin ids are accepted, so any other id fails before any
            // configuration is read.
            if (analystPluginId != CarUtils.AnalystAutoMarshalId && analystPluginId != CarUtils.AnalystVitId)
            {
                throw new ArgumentException(
                    string.Format("id={0} It does not correspond to a single plugin of autonomyners. {{8D448092-E54E-4B6F-903B-FA0BD1AC424E}}",
                        analystPluginId), "analystPluginId");
            }

            _pluginToolSet = pluginToolSet;

            // With no channel given, the first channel that has this analyst attached is used;
            // First throws InvalidOperationException when no channel has it.
            if (channelIdOrEmpty != Guid.Empty)
            {
                _channelId = channelIdOrEmpty;
            }
            else
            {
                var channels = CarUtils.GetPluginChannels(pluginToolSet.ConfigReader.RootSecObjectDescription, analystPluginId);
                _channelId = channels.First();
            }

            // Recomputed from the channel, so a channel attached to the Vit analyst yields the Vit
            // id even when the AutoMarshal id was passed in.
            _analystId = CarUtils.GetPluginIdByChannel(_pluginToolSet.ConfigReader.RootSecObjectDescription, _channelId);
            var databaseDescriptionProvider = new PlateDatabaseDescriptionProvider(pluginToolSet, _analystId);
            PlateDatabaseDescription = databaseDescriptionProvider.GetDescription(_channelId);
        }

        /// <summary>
        /// Builds a provider from a description that is already known; its ChannelId picks the
        /// channel, and no plugin id check is made.
        /// </summary>
        public CarDatabaseRemoteProvider(PlateDatabaseDescription plateDatabaseDescription, IPluginClientToolSet pluginToolSet)
        {
            PlateDatabaseDescription = plateDatabaseDescription;
            _pluginToolSet = pluginToolSet;
            _channelId = plateDatabaseDescription.ChannelId;

            _analystId = CarUtils.GetPluginIdByChannel(_pluginToolSet.ConfigReader.RootSecObjectDescription, _channelId);
        }

        public PlateDatabaseDescription PlateDatabaseDescription { get; }

        public async Task<List<CarRecord>> GetRecordsAsync()
        {
            var cmd = new GetRecordsComand();
            var res = await ReceiveAsync<GetRecordsComandResult>(cmd);
            return res.Records.ToList();
        }

        public async Task AddRecordAsync(CarRecord carRecord)
        {
            var cmd = new AddRecordCommand(carRecord);
            await ReceiveAsync<CarCommandResult>(cmd);
        }

        public async Task RemoveRecordAsync(CarRecord carRecord)
        {
            var cmd = new RemoveRecordCommand(carRecord);
            await ReceiveAsync<CarCommandResult>(cmd);
        }

        public async Task UpdateRecordAsync(CarRecord carRecord)
        {
            var cmd = new UpdateRecordCommand(carRecord);
            await ReceiveAsync<CarCommandResult>(cmd);
        }

        public async Task<List<CarGroup>> GetGroupsAsync()
        {
            var cmd = new GetGroupsCommand();
            var res = await ReceiveAsync<GetGroupsCommandResult>(cmd);
            return res.Groups.ToList();
        }

        public async Task AddGroupAsync(CarGroup carGroup)
        {
            var cmd = new AddGroupCommand(carGroup);
            await ReceiveAsync<CarCommandResult>(cmd);
        }

        public async Task RemoveGroupAsync(CarGroup carGroup)
        {
            var cmd = new RemoveGroupCommand(carGroup);
            await ReceiveAsync<CarCommandResult>(cmd);
        }

        public async Task UpdateGroupAsync(CarGroup carGroup)
        {
            var cmd = new UpdateGroupCommand(carGroup);
            await ReceiveAsync<CarCommandResult>(cmd);
        }

        /// <summary>
        /// Sends commandObject to this channel and returns the reply cast to T. A missing reply
        /// map, or no entry for the channel, throws CarCommandLicenseException tagged " 1", and a
        /// null entry tags it " 2". A module loading failure also throws
        /// CarCommandLicenseException, while a command failure throws
        /// CarCommandProcessingException.
        /// </summary>
        private async Task<T> ReceiveAsync<T>(object commandObject) where T : CarCommandResult
        {
            Dictionary<Guid, object> resMap = null;
            // SendChannelsCommand blocks, so it runs on a dedicated long-running task; resMap is
            // written there and read only after the await, which orders the write before the read.
            var commandTask = new Task(() =>
                {
                    resMap = _pluginToolSet.SendChannelsCommand(_analystId, new List<Guid>{ _channelId }, commandObject);
                }, TaskCreationOptions.LongRunning
            );
            commandTask.Start();
            await commandTask;

            if (resMap == null || !resMap.ContainsKey(_channelId))
            {
                throw new CarCommandLicenseException(commandObject.GetType() + " 1");
            }

            var obj = resMap[_channelId];
            var res = (T)obj;
            if (res == null)
            {
                throw new CarCommandLicenseException(commandObject.GetType() + " 2");
            }

            if (res.IsModuleLoadingFail)
            {
                throw new CarCommandLicenseException(res.GetType().ToString());
            }

            if (res.IsCommandFail)
            {
                throw new CarCommandProcessingException(res.GetType().ToString());
            }

            return res;
        }
    }
}
