/*
 * Picks which extra details a face panel shows beside the face: all of them, owner, time, or the
 * face alone.
 */
using System;
using System.ComponentModel;
using Gardalor;

namespace FaceRecognition.Client.Visualizing {

    /// <summary>
    /// Marked serializable for both the .NET and Gardalor serializers, so renaming or reordering
    /// members may break data already serialized.
    /// </summary>
    [Serializable]
    [GardalorSerializable]
    public enum FacePanelAdditionalInfoTypes {
        
        [Description("FaceRecognitionPlugin.FaceInfoVisualizer.AllInfo")]
        AllInfo,

        [Description("FaceRecognitionPlugin.FaceInfoVisualizer.OwnerInfo")]
        OwnerInfo,

        [Description("FaceRecognitionPlugin.FaceInfoVisualizer.TimeInfo")]
        TimeInfo,

        [Description("FaceRecognitionPlugin.FaceInfoVisualizer.OnlyFace")]
        OnlyFace,
    }
}
