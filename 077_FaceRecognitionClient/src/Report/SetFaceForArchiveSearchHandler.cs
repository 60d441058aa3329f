/*
 * Defines the callback type that passes a frame on for archive search. The face event is optional
 * and is null when omitted.
 */
using System.Windows.Media.Imaging;
using FaceRecognition.Events;
using FaceRecognition.Settings;

namespace FaceRecognition.Client.Report {
    public delegate void SetFaceForArchiveSearchHandler(BitmapFrame originalFrame, FaceDetectedNotifyEvent faceEvent = null);
}
