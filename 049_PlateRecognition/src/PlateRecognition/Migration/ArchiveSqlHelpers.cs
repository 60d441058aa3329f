namespace PlateRecognition.Migration
{
    /// <summary>
    /// The archive's saved-field numbers (columns) of the plate recognition event that archive queries
    /// compare (see the EventFieldSaveableOrScenariesUsable numbers on PlateRecognizedEvent).
    /// </summary>
    public static class ArchiveSqlHelpers
    {
        public enum ArchiveDbColumns
        {
            /// <summary>The plate text, by which a group filter selects the cars of the group.</summary>
            VideoFaceModificationTypeArchiveGroupId = 1,

            AutoVprsDirection = 16
        }
    }
}
