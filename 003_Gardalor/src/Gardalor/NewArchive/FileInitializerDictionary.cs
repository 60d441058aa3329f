using System;
using System.Collections.Generic;

namespace Gardalor.NewArchive
{
    /// <summary>What each recording file (by id) is tied to while indexes are located.</summary>
    public class FileInitializerDictionary<T> : Dictionary<Guid, T>
    {
    }
}
