/*
 * Keeps a camera's field of view in step with an editable quadrangle on a plan. Each PointsChanged
 * event copies all four corners of the quadrangle into the camera's CameraFieldOfView.
 */
using System;
using Gardalor.Config;
using Gardalor.GUI;
using Gardalor.GUI.PlansViewer;
using GUISDK;

namespace Configurator.Plans
{
    internal class CameraFovToEditableQuadConnector
    {
        private readonly CameraFieldOfView _cameraFieldOfView;

        public CameraFovToEditableQuadConnector(PlansCamera camera, EditableQuadrangle editableQuadrangle)
        {
            // The field-of-view object is read once here; later updates go to this same instance.
            _cameraFieldOfView = camera.CameraFieldOfView;
            _editableQuadrangle = editableQuadrangle;
            EditableQuadrangle.PointsChanged += PointsChanged;
        }

        private readonly EditableQuadrangle _editableQuadrangle;

        public EditableQuadrangle EditableQuadrangle
        {
            get { return _editableQuadrangle; }
        }

        private void PointsChanged(object sender, EventArgs e)
        {
            // Corners map one to one: top-left to top-left, top-right to top-right, and so on
            // clockwise.
            _cameraFieldOfView.TopLeftPoint = EditableQuadrangle.TopLeftPoint.GetPoint();
            _cameraFieldOfView.TopRightPoint = EditableQuadrangle.TopRightPoint.GetPoint();
            _cameraFieldOfView.BottomRightPoint = EditableQuadrangle.BottomRightPoint.GetPoint();
            _cameraFieldOfView.BottomLeftPoint = EditableQuadrangle.BottomLeftPoint.GetPoint();
        }
    }
}
