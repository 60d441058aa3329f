using System;

namespace FaceRecognition.Client.Common
{
    /// <summary>
    /// Which face database a channel's analyst uses: the one of the analyst on the channel's server,
    /// or the shared one its settings name (DbId). Descriptions of one database are equal whatever
    /// channel they were taken from, so its channels share one client cache.
    /// </summary>
    internal sealed class FaceDatabaseDescription
    {
        public FaceDatabaseDescription(Guid pluginId, Guid channelId, Guid serverId, string dbId)
        {
            PluginId = pluginId;
            ChannelId = channelId;
            ServerId = serverId;
            DbId = dbId ?? string.Empty;
        }

        public Guid PluginId { get; }

        public Guid ChannelId { get; }

        public Guid ServerId { get; }

        public string DbId { get; }

        public override bool Equals(object obj)
        {
            return obj is FaceDatabaseDescription other && other.PluginId == PluginId
                   && (DbId.Length > 0 ? other.DbId == DbId : other.DbId.Length == 0 && other.ServerId == ServerId);
        }

        public override int GetHashCode()
        {
            return PluginId.GetHashCode() ^ (DbId.Length > 0 ? DbId.GetHashCode() : ServerId.GetHashCode());
        }
    }
}
