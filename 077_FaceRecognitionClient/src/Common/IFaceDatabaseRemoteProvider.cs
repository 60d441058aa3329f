/*
 * Declares the asynchronous contract the client uses to read and change a face database held
 * elsewhere. Groups, records, face patterns, portraits and statuses are fetched or changed in
 * batches keyed by Guid. Faces can be looked up by one pattern, or by compressed indices with a
 * similarity threshold. Adding or updating a record sends the record, its patterns and raw index
 * bytes in one call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Gardalor;
using FaceRecognition.Commands;
using FaceRecognition.Common;

namespace FaceRecognition.Client.Common {

    interface IFaceDatabaseRemoteProvider {

        IPluginClientToolSet PluginToolSet { get; }
        FaceDatabaseDescription FaceDatabaseDescription { get; }

        Task<List<FaceGroup>> GetGroupsAsync();
        /// <summary>
        /// Records come back in a dictionary keyed by Guid, so each record id appears at most once.
        /// </summary>
        Task<Dictionary<Guid, FaceRecord>> GetRecordsAsync();
        Task AddGroupsAsync(List<FaceGroup> groups);
        Task<PersonsCommandResult> AddRecordAsync(FaceRecord record, FacePatterns facePatterns, List<Byte[]> indices);
        Task<Dictionary<Guid, FacePatterns>> GetFacePatternsAsync(List<Guid> recordIds);
        Task<Dictionary<Guid, ImageCompressed24Bit>> GetPortraitsAsync(List<Guid> recordIds);
        Task<Dictionary<Guid, List<Boolean>>> GetFaceStatusesAsync();
        Task<Boolean> NeedUpdateIndices();
        Task RemoveGroupsAsync(List<Guid> groupsIds);
        Task RemoveRecordsAsync(List<Guid> recordsIds);
        Task UpdateGroupsAsync(List<FaceGroup> groups);
        Task<PersonsCommandResult> UpdateRecordAsync(FaceRecord records, FacePatterns facePatterns, List<Byte[]> indices);
        Task<FindFaceDataCommandResult> GetFaceDataAsync(FacePattern facePattern);
        Task<FindSimilarRecordsCommandResult> FindSimilarRecordsAsync(IReadOnlyList<FaceCompressedIndex> indexes, Int32 minSimilarityPercent);
    }
}
