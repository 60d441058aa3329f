namespace Dalledor.Setup.Settings
{
    /// <summary>Where a setting keeps its value.</summary>
    public interface ISettingValueStorage<T>
    {
        T Value { get; set; }
    }
}
