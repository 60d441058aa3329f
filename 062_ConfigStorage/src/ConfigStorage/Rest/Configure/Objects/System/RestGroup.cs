using System;
using System.Collections.Generic;

namespace ConfigStorage.Rest.Configure.Objects.System
{
    /// <summary>A user group as /configure/groups gives and takes it; a value left null leaves the group's own.</summary>
    internal class RestGroup : RestGroupDescription
    {
        public string Comment { get; set; }

        /// <summary>Given only: the group's users.</summary>
        public List<Guid> UserIds { get; set; }
    }
}
