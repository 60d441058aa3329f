/// <summary>
/// The product edition's name suffix and versions.
/// </summary>
public interface IProductInfo
{
    string ProductSuffix { get; }

    string ProductVersion { get; }

    string ApiVersion { get; }

    int SchemaVersion { get; }
}
