using System;

namespace Dalledor.Imaging
{
    [Flags]
    public enum ImageSizeMode
    {
        None = 0,
        /// <summary>The picture is scaled to the control.</summary>
        Scale = 1,
        /// <summary>Scaling keeps the picture's proportions.</summary>
        Retain = 2
    }
}
