using System;

namespace Recar2.Core
{
    [Flags]
    public enum ProcessRfmUnitFlags
    {
        None = 0,
        /// <summary>Latin letters of Russian plates are given as the Cyrillic ones they stand for.</summary>
        DenormalizeToCyrillic = 1
    }
}
