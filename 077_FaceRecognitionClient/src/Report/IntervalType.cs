
/*
 * Chooses how a report time interval is given: standard, or end only.
 */
namespace FaceRecognition.Client.Report {
    internal enum IntervalType {
        Standard,

        OnlyEnd,
    }
}
