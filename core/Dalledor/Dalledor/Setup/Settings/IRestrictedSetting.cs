namespace Dalledor.Setup.Settings
{
    /// <summary>A setting whose values are restricted (an enum, a flag, an interval).</summary>
    public interface IRestrictedSetting<T> : ISetting<T>
    {
    }
}
