using System.Collections.Generic;
using JetBrains.Annotations;

namespace Dalledor.Storage
{
    /// <summary>
    /// A stored object: named attributes and named child objects. A parameter is a child object
    /// holding its value in an attribute ("Value" unless named).
    /// </summary>
    public interface IObjectStorageReader
    {
        string Name { get; }

        [CanBeNull]
        IObjectStorageReader TryGetChildStorage(string name);

        IEnumerable<IObjectStorageReader> GetChildStorages();

        /// <summary>Reads an attribute; throws when it is absent.</summary>
        T ReadAttribute<T>(string name);

        T TryReadAttribute<T>(string name, T defaultValue);

        T TryReadParameter<T>(string name, T defaultValue);

        T TryReadParameter<T>(string name, string attributeName, T defaultValue);
    }
}
