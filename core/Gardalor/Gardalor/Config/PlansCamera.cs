using System;

namespace Gardalor.Config
{
    /// <summary>A camera placed on a plan: where it stands, where it looks and the field of view drawn for it.</summary>
    public class PlansCamera : PlansElement
    {
        public Guid channel_id { get; set; }

        /// <summary>The id of the plan the camera stands on.</summary>
        public Guid plan { get; set; }

        public double angle { get; set; }

        public CameraFieldOfView CameraFieldOfView { get; set; } = new CameraFieldOfView();
    }
}
