using System;
using Gardalor;

namespace FaceRecognition.Client.Visualizing
{
    /// <summary>How the live view shows recognized faces: which faces, what is written beside them, and the person's age, gender and emotion.</summary>
    [Serializable]
    [GardalorSerializable]
    public class FaceVisualizerParams
    {
        public FacePanelViewModes ViewMode { get; set; }

        public FacePanelAdditionalInfoTypes AdditionalInfoType { get; set; }

        public bool ShowAge { get; set; }

        public bool ShowGender { get; set; }

        public bool ShowEmotion { get; set; }

        public bool ShowOnlyIdentified { get; set; }
    }
}
