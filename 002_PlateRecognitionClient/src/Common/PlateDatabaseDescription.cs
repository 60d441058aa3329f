/*
 * Immutable key for one plate database, made of plugin, host, channel and name.
 */
using System;

namespace PlateRecognition.Client.Common
{
    public class PlateDatabaseDescription : IEquatable<PlateDatabaseDescription>
    {
        public PlateDatabaseDescription(Guid pluginId, Guid databaseHostId, Guid channelId, string databaseName)
        {
            PluginId = pluginId;
            DatabaseHostId = databaseHostId;
            ChannelId = channelId;
            DatabaseName = databaseName;
        }

        public Guid PluginId { get; }
        public Guid DatabaseHostId { get; }
        public Guid ChannelId { get; }
        public string DatabaseName { get; }

        bool IEquatable<PlateDatabaseDescription>.Equals(PlateDatabaseDescription other)
        {
            return Equals(other);
        }

        /// <summary>
        /// Equality uses PluginId, DatabaseHostId and DatabaseName only. Two descriptions that
        /// differ just in ChannelId are equal, so dictionaries keyed on them treat those channels
        /// as one entry.
        /// </summary>
        public override bool Equals(object obj)
        {
            var other = obj as PlateDatabaseDescription;
            if (other == null) return false;
            if (PluginId != other.PluginId) return false;
            if (DatabaseHostId != other.DatabaseHostId) return false;
            if (DatabaseName != other.DatabaseName) return false;
            return true;
        }

        public override int GetHashCode()
        {
            // Built from the same three fields as Equals, so equal descriptions always hash alike.
            return DatabaseHostId.GetHashCode() ^ DatabaseName.GetHashCode() ^ PluginId.GetHashCode();
        }
    }
}
