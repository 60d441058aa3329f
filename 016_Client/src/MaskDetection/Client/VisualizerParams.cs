/*
 * Holds one serializable visualizer option: whether object rectangles are shown.
 */
using System;

namespace MaskDetection.Client
{
    [Serializable]
    [GardalorSerializable]
    class VisualizerParams
    {
        private bool _showObjRects;

        public bool ShowObjRects
        {
            get => _showObjRects;
            set => _showObjRects = value; 
        }

        public VisualizerParams()
        {
            // A freshly constructed instance shows rectangles.
            _showObjRects = true;
        }
    }
}
