/// <summary>
/// Contract creating a region encoder selected by name and an integer option.
/// </summary>
public interface IEncoderFactory
{
    IRegionEncoder CreateEncoder(string name, int option);
};
