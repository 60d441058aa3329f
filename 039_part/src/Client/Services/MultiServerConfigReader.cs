using Gardalor.Config;

internal class MultiServerConfigReader : IMultiServerConfigReader
{
}
