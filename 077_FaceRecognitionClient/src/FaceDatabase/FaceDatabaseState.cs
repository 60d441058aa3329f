/*
 * Lists the modes of the face database view: editing records or groups, searching, group inclusion
 * or exclusion, and adding photos.
 */
using Gardalor;
using FaceRecognition.Common;
using GUISDK;

namespace FaceRecognition.Client.FaceDatabase {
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
