/*
 * Carries a list of face rectangles as an event. The constructor stores the caller's list without
 * copying, and FaceRects returns that same list.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Gardalor.RealTimeFrameProviding;

namespace FaceRecognition.Events
{
    [Serializable]
    [GardalorSerializable]
    [DistributeEventOnArchiveServer(true, false)]
    [System.Runtime.InteropServices.Guid("8B6BFBD0-8ACC-4F16-8F48-4236C161FCC6")]
    public class FaceRectsUpdatedEvent : RawEvent
    {
        #region Properties

        private readonly List<Rect> _faceRects;
        public List<Rect> FaceRects => _faceRects;
        #endregion

        public FaceRectsUpdatedEvent(List<Rect> faceRects)
        {
            _faceRects = faceRects;
        }
    }
}
