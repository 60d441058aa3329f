using System.Collections.Generic;

namespace Recar2.Algorithms
{
    /// <summary>Hands the known plates list to the known plates algorithm.</summary>
    public interface IKnownPlatesListProvider
    {
        IEnumerable<KnownPlate> KnownPlates { get; }
    }
}
