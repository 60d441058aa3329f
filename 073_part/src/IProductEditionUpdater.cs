using Gardalor.Config;

/// <summary>
/// Brings a configuration made for another edition to this product edition.
/// </summary>
public interface IProductEditionUpdater
{
    bool NeedToUpdate(CommonConfig config);

    void Update(CommonConfig config);
}
