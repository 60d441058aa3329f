/*
 * Serializable per-view display settings for the hard hat overlay. Object rectangles start hidden
 * and alert zones shown. Warning messages are marked optional, so data saved without that field
 * still deserializes, and the flag reads false.
 */
using System;

using System.Runtime.Serialization;
using Gardalor;

namespace HardHatDetection.Client
{
    [Serializable,
        GardalorSerializable]
    class VisualizerParams
    {
        public VisualizerParams()
        {
            _showObjRects = false;
            _showAlertZones = true;
        }

        private bool _showObjRects;
        public bool ShowObjRects
        {
            get { return _showObjRects; }
            set { _showObjRects = value; }
        }

        private bool _showAlertZones;
        public bool ShowAlertZones
        {
            get { return _showAlertZones; }
            set { _showAlertZones = value; }
        }

        [OptionalField]
        private bool _showWarningMessages;
        public bool ShowWarningMessages
        {
            get { return _showWarningMessages; }
            set { _showWarningMessages = value; }
        }
    }

}
