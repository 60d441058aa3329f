/*
 * Base for the two track-crossing queries. Create picks the variant, ExecuteCreateProcedure
 * installs that variant's stored procedure through the given FbCommand, and each subclass supplies
 * its scripts and event type.
 */
using Gardalor.Analysis.TrackerNS;
using FirebirdSql.Data.FirebirdClient;

namespace Archive
{

  public abstract class TrackQuery
    {
    protected abstract string SelectSql { get; }
    public abstract string ProcedureName { get; }
    protected abstract string CreateProcedureScript { get; }
    public abstract System.Guid EventTypeId { get;  }

    /// <summary>
    /// true yields IndexedTrackQuery and false yields PlainTrackQuery.
    /// </summary>
    public static TrackQuery Create(bool withIndexData)
      {
      if(withIndexData)
        {
        return new IndexedTrackQuery();
        }
      return new PlainTrackQuery();
      }
    public void ExecuteCreateProcedure(FbCommand command, System.Guid id, TransactionHandle transaction)
      {
      command.CommandText = this.CreateProcedureScript;
      command.ExecuteNonQuery();
      }
    public virtual byte[] GetIndexFromEvent(Gardalor.Analysis.TrackerNS.TrackElementEvent trackElementEvent)
      {
      return null;
      }
    }
  }
