/// <summary>Reads of the disabled features under the names the REST configuration uses.</summary>
internal static class DisabledFeaturesInfoExtensions
{
    public static bool IsRestApiIsForbidden(this DisabledFeaturesInfo info)
    {
        return info.IsRestConfigurationDisabled;
    }
}
