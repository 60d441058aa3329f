namespace Dalledor.Setup.Settings
{
    public interface ISetting<T> : IGeneralSetting
    {
        T Value { get; set; }

        T Default { get; }
    }
}
