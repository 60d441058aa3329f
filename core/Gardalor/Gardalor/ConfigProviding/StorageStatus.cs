using System;

namespace Gardalor.ConfigProviding
{
    /// <summary>The state of the config storage a server works with.</summary>
    [Serializable, GardalorSerializable]
    public class StorageStatus
    {
        public static readonly StorageStatus Active = new StorageStatus(true, false);

        public static readonly StorageStatus NonActive = new StorageStatus(false, false);

        /// <summary>The storage is active, but the address the server keeps for it doesn't reach it.</summary>
        public static readonly StorageStatus ActiveInCorrectStorageUrl = new StorageStatus(true, true);

        public StorageStatus(bool isActive, bool storageUrlIsWrong)
        {
            IsActive = isActive;
            StorageUrlIsWrong = storageUrlIsWrong;
        }

        public bool IsActive { get; }

        public bool StorageUrlIsWrong { get; }

        public override string ToString()
        {
            return IsActive ? (StorageUrlIsWrong ? "ActiveInCorrectStorageUrl" : "Active") : "NonActive";
        }
    }
}
