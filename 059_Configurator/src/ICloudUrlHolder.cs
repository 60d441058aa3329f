namespace Configurator
{
    /// <summary>Where the cloud service answers and where its web site opens.</summary>
    public interface ICloudUrlHolder
    {
        string CloudServerUrl { get; }

        string CloudUrl { get; }
    }
}
