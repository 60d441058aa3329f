//--------------------------------------------------------------
// FaceDatabaseRemoteProvider.cs
// Класс FaceDatabaseRemoteProvider
// {70FB4CAF-53FD-44BF-8DE6-1C13ADA54FBC}
//--------------------------------------------------------------
namespace FaceRecognition.Client.Common
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Gardalor;

    using FaceRecognition.Commands;
    using FaceRecognition.Common;

    using Localization;

    /// <summary>
    /// Sends face-database commands for one analyst plugin to one channel and turns each reply into
    /// a typed result or an exception. Every public method builds one command and passes it to
    /// ReceiveAsync.
    /// </summary>
    internal class FaceDatabaseRemoteProvider : IFaceDatabaseRemoteProvider
    {
        /// <summary>
        /// If no channel id is passed and GetFaceAnalystChannels returns none, FirstOrDefault
        /// leaves this as Guid.Empty.
        /// </summary>
        private readonly Guid _channelId;
        private readonly Guid _analystId;

        /// <summary>
        /// Only three known analyst ids are accepted; any other id throws ArgumentException before
        /// any field is set. An empty channelIdOrEmpty picks the analyst's first channel.
        /// </summary>
        public FaceDatabaseRemoteProvider(Guid analystId, IPluginClientToolSet pluginToolSet, Guid channelIdOrEmpty)
        {
            if (analystId != ClientFaceUtils.CompleteAnalystId && analystId != ClientFaceUtils.LightAnalystId && analystId != ClientFaceUtils.VisitorStatisticsId)
            {
                throw new ArgumentException($"id={analystId} It does not correspond to a single paragraph of face recognition. {{952E7755-5D15-48F8-B3C8-89D8965E09C1}}", nameof(analystId));
            }

            _analystId = analystId;
            PluginToolSet = pluginToolSet;

            var channels = ClientFaceUtils.GetFaceAnalystChannels(pluginToolSet, analystId);
            _channelId = channelIdOrEmpty == Guid.Empty ? channels.FirstOrDefault() : channelIdOrEmpty;
            var descriptionProvider = new FaceDatabaseDescriptionProvider(pluginToolSet);
            // The description is loaded synchronously here, for the chosen analyst and channel.
            FaceDatabaseDescription = descriptionProvider.GetDescription(analystId, _channelId);
        }

        /// <summary>
        /// Takes plugin id and channel from the description as they are, without the analyst id
        /// check of the other constructor.
        /// </summary>
        public FaceDatabaseRemoteProvider(FaceDatabaseDescription faceDatabaseDescription, IPluginClientToolSet pluginToolSet)
        {
            _analystId = faceDatabaseDescription.PluginId;
            PluginToolSet = pluginToolSet;
            _channelId = faceDatabaseDescription.ChannelId;
            FaceDatabaseDescription = faceDatabaseDescription;
        }

        public IPluginClientToolSet PluginToolSet { get; }

        public FaceDatabaseDescription FaceDatabaseDescription { get; }

        public async Task<List<FaceGroup>> GetGroupsAsync()
        {
            var command = new GetGroupsCommand();
            var receiveAsync = await ReceiveAsync<GetGroupsCommandResult>(command);
            // Copies the returned groups into a new list.
            return receiveAsync.Groups.ToList();
        }

        public async Task AddGroupsAsync(List<FaceGroup> groups)
        {
            var command = new AddGroupsCommand(groups);
            await ReceiveAsync<FaceCommandResult>(command);
        }

        /// <summary>
        /// The record, its patterns and the raw index byte arrays are sent together in one command.
        /// </summary>
        public async Task<PersonsCommandResult> AddRecordAsync(FaceRecord record, FacePatterns facePatterns, List<byte[]> indices)
        {
            var command = new AddPersonCommand(record, facePatterns, indices);
            return await ReceiveAsync<PersonsCommandResult>(command);
        }

        public async Task<Dictionary<Guid, FaceRecord>> GetRecordsAsync()
        {
            var command = new GetPersonsCommand();
            var receiveAsync = await ReceiveAsync<GetPersonsCommandResult>(command);
            return receiveAsync.Persons;
        }

        public async Task<Dictionary<Guid, FacePatterns>> GetFacePatternsAsync(List<Guid> recordIds)
        {
            var command = new GetFacePatternsCommand(recordIds);
            var receiveAsync = await ReceiveAsync<GetFacePatternsCommandResult>(command);
            return receiveAsync.FacePatternsMap;
        }

        public async Task<Dictionary<Guid, ImageCompressed24Bit>> GetPortraitsAsync(List<Guid> recordIds)
        {
            var command = new GetPortraitsCommand(recordIds);
            var receiveAsync = await ReceiveAsync<GetPortraitsCommandResult>(command);
            return receiveAsync.Portraits;
        }

        public async Task<Dictionary<Guid, List<bool>>> GetFaceStatusesAsync()
        {
            var command = new GetFaceStatusCommand();
            var receiveAsync = await ReceiveAsync<GetFaceStatusCommandResult>(command);
            return receiveAsync.PhotosRecognizable;
        }

        public async Task<bool> NeedUpdateIndices()
        {
            var command = new NeedUpdateIndicesCommand();
            var receiveAsync = await ReceiveAsync<NeedUpdateIndicesCommandResult>(command);
            return receiveAsync.NeedUpdateIndices;
        }

        public async Task RemoveGroupsAsync(List<Guid> groupsIds)
        {
            var command = new RemoveGroupsCommand(groupsIds);
            await ReceiveAsync<FaceCommandResult>(command);
        }

        public async Task RemoveRecordsAsync(List<Guid> recordsIds)
        {
            var command = new RemovePersonsCommand(recordsIds);
            await ReceiveAsync<FaceCommandResult>(command);
        }

        public async Task UpdateGroupsAsync(List<FaceGroup> groups)
        {
            var command = new UpdateGroupsCommand(groups);
            await ReceiveAsync<FaceCommandResult>(command);
        }

        public async Task<PersonsCommandResult> UpdateRecordAsync(FaceRecord record, FacePatterns facePatterns, List<byte[]> indices)
        {
            var command = new UpdatePersonCommand(record, facePatterns, indices);
            return await ReceiveAsync<PersonsCommandResult>(command);
        }

        public async Task<FindFaceDataCommandResult> GetFaceDataAsync(FacePattern facePattern)
        {
            var command = new FindFaceDataCommand(facePattern);
            return await ReceiveAsync<FindFaceDataCommandResult>(command);
        }

        public async Task<FindSimilarRecordsCommandResult> FindSimilarRecordsAsync(
            IReadOnlyList<FaceCompressedIndex> indexes,
            int minSimilarityPercent)
        {
            var command = new FindSimilarRecordsCommand(indexes, minSimilarityPercent);
            return await ReceiveAsync<FindSimilarRecordsCommandResult>(command);
        }

        /// <summary>
        /// SendChannelsCommand blocks, so it runs on a LongRunning task and the caller's thread
        /// stays free. resMap is filled inside the task and read only after the await. A null map,
        /// a missing channel entry or a null reply gives FaceCommandConnectionException. A module
        /// loading failure gives FaceCommandLicenseException. A failed command gives
        /// FaceCommandProcessingException with the server's message.
        /// </summary>
        private async Task<T> ReceiveAsync<T>(object commandObject)
            where T : FaceCommandResult
        {
            Dictionary<Guid, object> resMap = null;
            var resultTask = new Task(() =>
                {
                    resMap = PluginToolSet.SendChannelsCommand(_analystId, new List<Guid> { _channelId }, commandObject);
                }, 
                TaskCreationOptions.LongRunning);
            resultTask.Start();
            await resultTask;
            if (resMap == null)
            {
                throw new FaceCommandConnectionException(Strings.Plugins.Messages.ServerConnectionError);
            }

            if (!resMap.ContainsKey(_channelId))
            {
                throw new FaceCommandConnectionException(Strings.Plugins.Messages.ServerConnectionError);
            }
            // The cast is not guarded, so a reply of another type throws InvalidCastException
            // rather than one of the face command exceptions.
            var comResult = (T)resMap[_channelId];
            if (comResult == null)
            {
                throw new FaceCommandConnectionException(Strings.Plugins.Messages.ServerConnectionError);
            }

            // Checked before IsCommandFail, so a reply with both flags set gives the license
            // exception.
            if (comResult.IsModuleLoadingFail)
            {
                throw new FaceCommandLicenseException(Strings.Plugins.Messages.NeuroLibShort);
            }

            if (comResult.IsCommandFail)
            {
                throw new FaceCommandProcessingException(comResult.ErrorMessage);
            }

            return comResult;
        }
    }
}
