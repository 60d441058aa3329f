using System;

namespace ConfigStorage.RequestProcessors.ServerSideCommandsProcessors.Profiles
{
    /// <summary>A camera in a cell of a view's grid.</summary>
    public class ProfileCell
    {
        public int Position { get; set; }

        public Guid CameraId { get; set; }
    }
}
