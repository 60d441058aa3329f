namespace Dalledor.Setup.Settings
{
    /// <summary>A setting whose value lies within [Minimum, Maximum], edited in steps of Step.</summary>
    public interface IIntervalSetting<T> : IRestrictedSetting<T>
    {
        T Minimum { get; }

        T Maximum { get; }

        T Step { get; }
    }
}
