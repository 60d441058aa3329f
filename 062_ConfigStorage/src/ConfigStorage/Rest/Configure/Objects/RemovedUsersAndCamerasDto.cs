using System;
using System.Collections.Generic;

namespace ConfigStorage.Rest.Configure.Objects
{
    /// <summary>What /configure/remove-cameras-and-their-users removed, and the cameras it didn't find.</summary>
    internal class RemovedUsersAndCamerasDto
    {
        public List<Guid> RemovedCameras { get; set; }

        public List<string> RemovedUserNames { get; set; }

        public List<Guid> NotFoundCameras { get; set; }
    }
}
