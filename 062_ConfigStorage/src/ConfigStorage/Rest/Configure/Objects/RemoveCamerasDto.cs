using System;
using System.Collections.Generic;

namespace ConfigStorage.Rest.Configure.Objects
{
    /// <summary>The cameras /configure/remove-cameras-and-their-users is to remove.</summary>
    internal class RemoveCamerasDto
    {
        public List<Guid> CamerasIds { get; set; } = new List<Guid>();
    }
}
