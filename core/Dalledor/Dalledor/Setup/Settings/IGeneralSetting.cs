using Dalledor.Storage;

namespace Dalledor.Setup.Settings
{
    /// <summary>A named setting of any type, as a setup screen and the stored configuration see it.</summary>
    public interface IGeneralSetting
    {
        string Name { get; }

        string DisplayName { get; }

        object GetValue();

        void SetValue(object value);

        void SetDefault();

        void SaveToConfig(IObjectStorageWriter writer);

        void LoadFromConfig(IObjectStorageReader reader);
    }
}
