using FirebirdSql.Data.FirebirdClient;

namespace Archive
{
    /// <summary>The transaction of the archive database that a track query's statements run in.</summary>
    public class TransactionHandle
    {
        public TransactionHandle(FbTransaction transaction)
        {
            Transaction = transaction;
        }

        public FbTransaction Transaction { get; }
    }
}
