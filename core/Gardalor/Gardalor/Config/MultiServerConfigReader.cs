namespace Gardalor.Config
{
    /// <summary>A program's reader of its servers' settings.</summary>
    public class MultiServerConfigReader : IMultiServerConfigReader
    {
    }
}
