using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using PlateRecognition.Common;

namespace AutoVPRSPlugin.Core.Db
{
    /// <summary>
    /// A server's own car database: one file of the data folder holding the groups and the cars as
    /// they are serialized. A car's groups are read back as the groups of the same id that the
    /// database holds.
    /// </summary>
    internal sealed class FileCarDatabase : CarDatabase
    {
        /// <summary>The analysts of the server's channels may share a file.</summary>
        private static readonly object FileLock = new object();

        private readonly string _file;

        public FileCarDatabase(string file)
        {
            _file = file;
        }

        public override CarGroup[] GetGroups()
        {
            return Read().Groups.ToArray();
        }

        public override void SaveGroup(CarGroup group)
        {
            Change(content =>
            {
                content.Groups.RemoveAll(g => g.Id == group.Id);
                content.Groups.Add(group);
            });
        }

        public override void RemoveGroup(CarGroup group)
        {
            Change(content => content.Groups.RemoveAll(g => g.Id == group.Id));
        }

        public override CarRecord[] GetRecords()
        {
            Content content = Read();
            foreach (CarRecord record in content.Records)
            {
                record.Groups = record.Groups.Select(g => content.Groups.FirstOrDefault(group => group.Id == g.Id)).Where(group => group != null).ToList();
            }
            return content.Records.ToArray();
        }

        public override void SaveRecord(CarRecord record)
        {
            Change(content =>
            {
                content.Records.RemoveAll(r => r.Id == record.Id);
                content.Records.Add(record);
            });
        }

        public override void RemoveRecord(CarRecord record)
        {
            Change(content => content.Records.RemoveAll(r => r.Id == record.Id));
        }

        private Content Read()
        {
            lock (FileLock)
            {
                if (!File.Exists(_file))
                {
                    return new Content();
                }
                using (FileStream stream = File.OpenRead(_file))
                {
                    return (Content)new BinaryFormatter().Deserialize(stream);
                }
            }
        }

        private void Change(Action<Content> change)
        {
            lock (FileLock)
            {
                Content content = Read();
                change(content);
                Directory.CreateDirectory(Path.GetDirectoryName(_file));
                using (FileStream stream = File.Create(_file))
                {
                    new BinaryFormatter().Serialize(stream, content);
                }
            }
        }

        [Serializable]
        private sealed class Content
        {
            public readonly List<CarGroup> Groups = new List<CarGroup>();

            public readonly List<CarRecord> Records = new List<CarRecord>();
        }
    }
}
