/*
 * Pairs the main and replicated Firebird configurations and marks the connection remote when the
 * main config is not local storage; a null main config throws.
 */
namespace FaceRecognition.Settings
{
    public class FirebirdDbSettings
    {
        public readonly FirebirdConfig MainDbConfig;
        public readonly FirebirdConfig ReplicatedDbConfig;
        public readonly bool IsRemoteDbConnection;

        public FirebirdDbSettings(FirebirdConfig mainDbConfig, FirebirdConfig replicatedDbConfig)
        {
            MainDbConfig = mainDbConfig;
            ReplicatedDbConfig = replicatedDbConfig;
            IsRemoteDbConnection = !mainDbConfig.IsLocalDatabaseStorage;
        }
    }
}
