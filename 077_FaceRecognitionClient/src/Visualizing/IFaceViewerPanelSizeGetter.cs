/*
 * Exposes a face viewer's per-item height and a hook to reapply visualizer parameters.
 */
namespace FaceRecognition.Client.Visualizing {

    internal interface IFaceViewerPanelSizeGetter {
        double OneItemHeight { get; }
        void ApplyVisualizerParams();
    }
}
