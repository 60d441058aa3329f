using System;
using Gardalor.Config;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// Asks a server about an archive folder on one of its drives before the drive is added to the
    /// archive: whether the folder belongs to this archive, to restore its drive settings, or to
    /// delete it. The server answers with one CheckLogicDriveAnswer (and KeepAliveEvent objects while
    /// it deletes).
    /// </summary>
    [Serializable, GardalorSerializable]
    public class CheckLogicDriveRequest : Request
    {
        public CheckLogicDriveRequest(ServerUrls serverUrls, AuthInfo authInfo, ArchiveDriveSettings drive, CheckLogicDriveRequestType requestType)
            : base(serverUrls, authInfo)
        {
            this.drive = drive;
            checkLogicDriveRequestType = requestType;
        }

        public ArchiveDriveSettings drive;

        public CheckLogicDriveRequestType checkLogicDriveRequestType;

        /// <summary>What the server is asked to do; the configurator's names stand for the same values.</summary>
        public enum CheckLogicDriveRequestType
        {
            CheckLogicDrive,
            RestoreLogicDriveSettings,
            DeleteLogicDriveSettingsAndDirectory,
            Default = CheckLogicDrive,
            Append = RestoreLogicDriveSettings,
            Delete = DeleteLogicDriveSettingsAndDirectory,
        }

        public enum CheckLogicDriveAnswerResult
        {
            LogicDriveFoundSucess,
            DubliceNameDrive,
            DriveNotFound,
            DriveUsed,
            NotSameLogicDriveId,
            SettingsNotFound,
            LogicDriveSettingsCorrupted,
            AuthFailed,
            Success = LogicDriveFoundSucess,
            // The names the configurator's conflict dialog reads.
            VolumeNotFound = DriveNotFound,
            DuplicateDriveName = DubliceNameDrive,
            ForeignArchiveDriveId = NotSameLogicDriveId,
            ArchiveFilesExistAndInvalid = LogicDriveSettingsCorrupted,
            ArchiveFilesExistAndForeign = DriveUsed,
        }

        /// <summary>
        /// The server's answer: for which request, the result, and the drive's id in the archive when
        /// one was found or made.
        /// </summary>
        [Serializable, GardalorSerializable]
        public class CheckLogicDriveAnswer
        {
            public CheckLogicDriveAnswer(CheckLogicDriveRequestType requestType, CheckLogicDriveAnswerResult result, Guid newDriveId = default(Guid))
            {
                checkLogicDriveRequestType = requestType;
                checkLogicDriveAnswerResult = result;
                this.newDriveId = newDriveId;
            }

            public CheckLogicDriveRequestType checkLogicDriveRequestType;

            public CheckLogicDriveAnswerResult checkLogicDriveAnswerResult;

            public Guid newDriveId;
        }
    }
}
