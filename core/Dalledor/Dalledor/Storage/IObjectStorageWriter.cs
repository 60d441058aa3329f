using System;
using System.Collections.Generic;

namespace Dalledor.Storage
{
    /// <summary>Writes a stored object: attributes, parameters and child objects.</summary>
    public interface IObjectStorageWriter
    {
        void WriteAttribute<T>(string name, T value);

        void WriteParameter<T>(string name, T value);

        void WriteParameter<T>(string name, string attributeName, T value);

        /// <summary>Starts a child object; <see cref="EndChildObject"/> closes it.</summary>
        IObjectStorageWriter BeginChildObject(string name);

        void EndChildObject(IObjectStorageWriter child);

        /// <summary>Writes a child object <paramref name="storageName"/> holding one <paramref name="itemName"/> object per item.</summary>
        void WriteCollection<T>(string storageName, string itemName, IEnumerable<T> items, Action<IObjectStorageWriter, T> writeItem);
    }
}
