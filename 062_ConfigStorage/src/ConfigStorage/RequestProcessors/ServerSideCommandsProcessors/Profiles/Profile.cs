using System;
using System.Collections.Generic;
using Gardalor.Config;

namespace ConfigStorage.RequestProcessors.ServerSideCommandsProcessors.Profiles
{
    /// <summary>A view (a map of cameras on a grid) as the server hands it to outside programs.</summary>
    public class Profile
    {
        public Guid Id { get; set; }

        public string Name { get; set; }

        public GridTypes GridType { get; set; }

        public List<ProfileCell> Cells { get; set; }
    }
}
