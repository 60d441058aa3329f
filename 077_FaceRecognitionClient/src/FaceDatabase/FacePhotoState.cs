/*
 * Marks a face photo as confirmed, rejected or not yet processed.
 */
namespace FaceRecognition.Client.FaceDatabase {
    internal enum FacePhotoState {
        Confirmed,
        Rejected,
        NotProcessed
    }
}
