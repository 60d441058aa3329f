/*
 * Groups five storage locations into one immutable set and offers exactly two fixed instances,
 * since the constructor is private. One instance is built from the Backup-prefixed members of
 * ConfigStoragePaths and the other from the unprefixed ones, both in the same order: root path,
 * config file name, plans path, storage status path and videowall config path.
 */
using Gardalor.Config;
using Gardalor.ClientServer.Videowall;

namespace Gardalor
{
    internal class ConfigPathSet
    {
        private readonly string _firstPath;
        private readonly string _secondPath;
        private readonly string _thirdPath;
        private readonly string _fourthPath;
        private readonly string _fifthPath;
        public string FirstPath => _firstPath;
        public string SecondPath => _secondPath;
        public string ThirdPath => _thirdPath;
        public string FourthPath => _fourthPath;
        public string FifthPath => _fifthPath;
        /// <summary>
        /// Private, so the two static sets below are the only instances that can exist.
        /// </summary>
        private ConfigPathSet(string firstPath, string secondPath, string thirdPath, string fourthPath, string fifthPath)
        {
            _firstPath = firstPath;
            _secondPath = secondPath;
            _thirdPath = thirdPath;
            _fourthPath = fourthPath;
            _fifthPath = fifthPath;
        }
        /// <summary>
        /// Built from the Backup-prefixed paths; ConfigService hands this set to its
        /// ConfigFileStorage.
        /// </summary>
        public static readonly ConfigPathSet DefaultPaths
            = new ConfigPathSet(ConfigStoragePaths.BackupPath, 
            ConfigStoragePaths.BackupConfigFileName, 
            ConfigStoragePaths.BackupPlansPath,
            ConfigStoragePaths.BackupStorageStatusPath,
            ConfigStoragePaths.BackupVideowallConfigPath);
        public static readonly ConfigPathSet AlternatePaths
            = new ConfigPathSet(ConfigStoragePaths.ConfigStoragePath, 
            ConfigStoragePaths.ConfigFileName, 
            ConfigStoragePaths.PlansPath,
            ConfigStoragePaths.StorageStatusPath,
            ConfigStoragePaths.VideowallConfigPath);
    }
}
