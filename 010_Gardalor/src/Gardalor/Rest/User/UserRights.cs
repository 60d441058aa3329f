using System;
using System.Collections.Generic;

namespace Gardalor.Rest.User
{
    /// <summary>What a REST user may do: configure, edit analyst plug-ins, which analytics are forbidden and which cameras are available.</summary>
    [Serializable, GardalorSerializable]
    public class UserRights
    {
        public IEnumerable<Guid> ForbiddenAnaliticModules { get; set; }

        public bool CanAccessEditingAnalystPlugins { get; set; }

        public bool CanConfigure { get; set; }

        public List<Guid> AvailableCameras { get; set; }
    }
}
