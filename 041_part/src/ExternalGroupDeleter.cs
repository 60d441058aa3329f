/*
 * Removes stored groups whose external ID no longer resolves in the external face provider,
 * reading the repository page by page. DeleteGroupsAsync fetches each page and passes it to
 * DeleteGroupBatchAsync, which checks every group against the provider and raises an event for
 * each deletion or logged skip. The shared _deletedCount lets the pager adjust its offset for rows
 * removed during the pass.
 */
using Gardalor.ExternalSystemSync;
using ExternalSystemDataSync.Common;
using ServerLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

internal class ExternalGroupDeleter
{

  private readonly Gardalor.IMcLogger _logger;
  private readonly int _pageSize;
  /// <summary>
  /// Grows across calls and is never reset, so DeleteGroupsAsync uses only the change within one
  /// batch.
  /// </summary>
  private int _deletedCount;
  public event Action GroupDeleted;
  public event Action GroupDeletionSkipped;

  public ExternalGroupDeleter(int pageSize, Gardalor.IMcLogger logger)
  {
    _pageSize = pageSize;
    _logger = logger;
  }

  public async Task DeleteGroupsAsync(IExternalFaceProvider faceProvider, ExternalSystemSettings repository, CancellationToken cancellationToken)
  {
    int total = await repository.GetGroupsCountAsync();
    int offset = 0;
    while (offset < total)
    {
      cancellationToken.ThrowIfCancellationRequested();
      var groups = (await repository.GetGroupsAsync(offset, this._pageSize)).ToList();
      if (!groups.Any())
      {
        // The total is read once, so this stops the loop when rows vanish before the offset
        // reaches it.
        break;
      }
      int deletedBefore = _deletedCount;
      await DeleteGroupBatchAsync(groups, faceProvider, repository, cancellationToken);
      // Deleted rows shift later rows back, so the offset moves only past kept rows: a page of 10
      // with 3 deleted advances it by 7.
      offset += groups.Count - (_deletedCount - deletedBefore);
    }
  }

  private async Task DeleteGroupBatchAsync(IEnumerable<FaceGroupSummary> groups, IExternalFaceProvider faceProvider, ExternalSystemSettings repository, CancellationToken cancellationToken)
  {
    foreach (var group in groups)
    {
        cancellationToken.ThrowIfCancellationRequested();
        var name = group.Name ?? "";
      try
      {
        {
          if (group.HasExternalId())
          {

            var existingGroup = await faceProvider.FindGroupByIdAsync(group.ExternalId);
            // The group still exists externally, so its stored record is kept.
            if (existingGroup != null) 
              continue;

            await repository.DeleteGroupAsync(group.Id);
            OnGroupDeleted();

          }
        }
      }
      catch (Gardalor.ExternalSystemSync.SynchronizationException e)
      {
        // These end the whole pass, while the two kinds below skip only this group.
        if (e is FatalSyncException || e is ExternalSystemConnectionException)
          throw;
        if (e is RecoverableSyncException || e is ExternalSystemException)
        {
            _logger.LogInfo("Skip delete group (" + name + ") delete with external ID=" + group.ExternalId + ". " + Environment.NewLine + " " + e.Message + " ");
            OnGroupDeletionSkipped();
        }
      }
    }
  }

  private void OnGroupDeleted()
  {
    _deletedCount++;
    if (GroupDeleted != null)
      GroupDeleted();
  }

  private void OnGroupDeletionSkipped()
  {
      if (GroupDeletionSkipped != null)
          GroupDeletionSkipped();
  }
  
}
