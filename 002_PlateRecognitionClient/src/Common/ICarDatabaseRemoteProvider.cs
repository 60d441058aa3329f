/*
 * Asynchronous access to a remote plate database, exposed with its description; groups and car
 * records each get fetch-all, add, remove and update operations returning tasks.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using PlateRecognition.Common;

namespace PlateRecognition.Client.Common
{
    interface ICarDatabaseRemoteProvider
    {
        PlateDatabaseDescription PlateDatabaseDescription { get; }

        /// <summary>
        /// Fetches return whole lists, available once the task completes.
        /// </summary>
        Task<List<CarGroup>> GetGroupsAsync();
        Task AddGroupAsync(CarGroup carGroup);
        Task RemoveGroupAsync(CarGroup carGroup);
        Task UpdateGroupAsync(CarGroup carGroup);

        Task<List<CarRecord>> GetRecordsAsync();
        Task AddRecordAsync(CarRecord carRecord);
        Task RemoveRecordAsync(CarRecord carRecord);
        Task UpdateRecordAsync(CarRecord carRecord);
    }
}
