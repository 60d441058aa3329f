using System;
using System.Windows;
using Gardalor.Config;

namespace Gardalor.GUI.PlansViewer
{
    /// <summary>Builds the shapes of cameras' fields of view on plans.</summary>
    public static class FieldOfViewUtils
    {
        /// <summary>How far a new field of view reaches from its camera, in plan pixels.</summary>
        private const double DefaultDepth = 100;

        /// <summary>
        /// The editable quadrangle of the camera's field of view. A field of view not drawn yet starts as a
        /// wedge in front of the camera (in the direction of its angle) and is stored in the camera.
        /// </summary>
        public static EditableQuadrangle CreateEdittableQuadrangle(PlansCamera camera)
        {
            CameraFieldOfView fieldOfView = camera.CameraFieldOfView;
            if (fieldOfView.TopLeftPoint == default(Point) && fieldOfView.TopRightPoint == default(Point)
                && fieldOfView.BottomRightPoint == default(Point) && fieldOfView.BottomLeftPoint == default(Point))
            {
                double radians = camera.angle * Math.PI / 180;
                var origin = new Point(camera.abscissa, camera.ordinata);
                fieldOfView.TopLeftPoint = Turn(origin, -5, -5, radians);
                fieldOfView.BottomLeftPoint = Turn(origin, -5, 5, radians);
                fieldOfView.TopRightPoint = Turn(origin, DefaultDepth, -DefaultDepth / 2, radians);
                fieldOfView.BottomRightPoint = Turn(origin, DefaultDepth, DefaultDepth / 2, radians);
            }

            return new EditableQuadrangle(fieldOfView.TopLeftPoint, fieldOfView.TopRightPoint, fieldOfView.BottomRightPoint, fieldOfView.BottomLeftPoint);
        }

        private static Point Turn(Point origin, double forward, double aside, double radians)
        {
            return new Point(origin.X + forward * Math.Cos(radians) - aside * Math.Sin(radians),
                origin.Y + forward * Math.Sin(radians) + aside * Math.Cos(radians));
        }
    }
}
