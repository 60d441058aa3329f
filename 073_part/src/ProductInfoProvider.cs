/*
 * Reports constant product identity values: an empty suffix, fixed product and API version
 * strings, and schema version 3.
 */
using Gardalor;

public class ProductInfoProvider : IService, IProductInfo
{
    public string ProductSuffix
    {
        get { return ""; }
    }

    public string ProductVersion
    {
        get { return "2.4.350"; }
    }

    public string ApiVersion
    {
        get { return "1.12"; }
    }

    public int SchemaVersion
    {
        get { return 3; }
    }
}
