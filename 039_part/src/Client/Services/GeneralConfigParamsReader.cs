using Gardalor.Config;

internal class GeneralConfigParamsReader : IGeneralConfigParamsReader
{
}
