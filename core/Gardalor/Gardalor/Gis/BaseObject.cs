using System;

namespace Gardalor.Gis
{
    /// <summary>An object placed on a GIS plan.</summary>
    public class BaseObject
    {
        public Guid Id { get; set; }
    }
}
