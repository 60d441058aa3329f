/*
 * Service producing replication archive event queries from port settings or defaults.
 */
using Gardalor;

public interface IChannelQueryProvider : IService
{
	IReplicationArchiveEvents ExecuteQuery(PortSettings settings);
	IReplicationArchiveEvents CreateDefaultQuery();
}
