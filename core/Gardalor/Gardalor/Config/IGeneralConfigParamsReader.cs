namespace Gardalor.Config
{
    /// <summary>Reads the system-wide flags of the common config.</summary>
    public interface IGeneralConfigParamsReader
    {
    }
}
