/*
 * Selects which faces the panel displays: all, only intercepted, only recognized, or none.
 */
using System;
using Gardalor;

namespace FaceRecognition.Client.Visualizing {

    [Serializable]
    [GardalorSerializable]
    public enum FacePanelViewModes {
        ShowAll,
        ShowOnlyIntercept,
        ShowOnlyRecognized,
        ShowNone,
    }
}
