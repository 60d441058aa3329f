using System.Collections.Generic;
using Dalledor.Storage;

namespace Dalledor.Setup.Settings
{
    /// <summary>The settings of an algorithm, edited and stored together.</summary>
    public interface IAlgorithmSettings
    {
        IReadOnlyList<IGeneralSetting> Settings { get; }

        void SetDefaults();

        void Save(IObjectStorageWriter writer);

        void Load(IObjectStorageReader reader);
    }

    /// <summary>The settings of an algorithm over its parameters of type T.</summary>
    public interface IAlgorithmSettings<T> : IAlgorithmSettings where T : class
    {
        void Fetch(T parameters);

        T GetSnapshot();
    }
}
