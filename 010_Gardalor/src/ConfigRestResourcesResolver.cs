/*
 * Resolves REST resource paths. Only paths of the form /api/config/description resolve, each time
 * to a new ConfigDescriptionResource built from the two readers passed to the constructor.
 */
using System.Text.RegularExpressions;
using Gardalor.ConfigProviding;
using Gardalor.Config;
using Gardalor.Rest;
using Gardalor.ClientServer.Rest.Config.JsonObjects;
using Gardalor.Rest.Exceptions;

public class ConfigRestResourcesResolver : Gardalor.IService, IRestResourcesResolver
{
    /// <summary>
    /// \w already includes the underscore, so names are runs of word characters and hyphens.
    /// </summary>
    private const string _strNamePattern = @"[\w_-]+";
    /// <summary>
    /// The second level and the slash after the first level are optional. The pattern is not
    /// anchored, so "/api/config/description/x" still yields config and description.
    /// </summary>
    private const string _strResourcePathPattern = @"\/api\/(?<entityNameFirstLevel>" + _strNamePattern +
                                                   @")(\/(?<entityNameSecondLevel>" + _strNamePattern + ")?)?";

    private readonly ISingleServerConfigReader _singleServerConfigReader;
    private readonly ILicenseParametersReader _licenseParametersReader;

    public ConfigRestResourcesResolver(ISingleServerConfigReader singleServerConfigReader,
        ILicenseParametersReader licenseParametersReader)
    {
        _singleServerConfigReader = singleServerConfigReader;
        _licenseParametersReader = licenseParametersReader;
    }
    
    public bool TryResolveResourceByResourcePath(string restResourcePath, out RestResource restResource)
    {
        restResource = null;
        // Groups that do not match give empty values, which fail both comparisons below, and the
        // method then returns false.
        var match = Regex.Match(restResourcePath, _strResourcePathPattern);

        var firstLevelEntityName = match.Groups["entityNameFirstLevel"].Value;
        var secondLevelEntityName = match.Groups["entityNameSecondLevel"].Value;

        // string.Equals compares ordinally and case-sensitively, so "/api/Config/description" does
        // not resolve.
        if (!firstLevelEntityName.Equals("config"))
            return false;

        if (!secondLevelEntityName.Equals("description"))
            return false;

        restResource = new ConfigDescriptionResource(_singleServerConfigReader, _licenseParametersReader);
        return true;
    }
}
