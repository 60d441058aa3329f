using System;

public struct ObjectDistance
{
    public _M5va6Y6XywopdJXMnuLFuXQ84nX Object;
    /// <summary>
    /// Distance sits next to Object, so results can be ordered without recomputing it.
    /// </summary>
    public double Distance;
};
