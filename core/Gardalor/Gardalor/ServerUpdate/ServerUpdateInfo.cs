using System;
using Gardalor.Server;

namespace Gardalor.ServerUpdate
{
    /// <summary>What a server tells of its update: its version, the package it holds and its state.</summary>
    [Serializable, GardalorSerializable]
    public class ServerUpdateInfo
    {
        public Guid ServerId { get; set; }

        public string ServerName { get; set; }

        public string ServerVersion { get; set; }

        /// <summary>The kind of installation the server is, which picks the package it takes.</summary>
        public ServerType ServerType { get; set; }

        public ServerUpdateStates ServerUpdateState { get; set; }

        public ServerUpdateErrors Error { get; set; }

        /// <summary>The version of the update package the server holds.</summary>
        public string DownloadedUpdateVersion { get; set; }

        /// <summary>The version a rollback returns the server to.</summary>
        public string RevertVersion { get; set; }

        /// <summary>The server is too old to be updated from here.</summary>
        public bool IsServerOld { get; set; }

        /// <summary>The server answers but not about its update.</summary>
        public bool IsServerProblems { get; set; }
    }
}
