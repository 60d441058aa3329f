using Gardalor;
using FaceRecognition.Client.Properties;
using FaceRecognition.Common;
using Macroscop;
using GUISDK;
using Macroscop;

namespace FaceRecognition.Client.FaceDatabase {
    /// <summary>
    /// Which mode the face database window is in; the group modes change what selecting a record
    /// does.
    /// </summary>
    public enum FaceDatabaseState {
        EditingRecord,
        EditingGroups,
        Search,
        SearchInGroupMode,
        GroupExclusionMode,
        GroupInclusionMode,
        AddingPhotoToExistingRecord
    }
}
