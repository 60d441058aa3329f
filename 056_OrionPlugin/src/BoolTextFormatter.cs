using OrionWsdlService;

/// <summary>
/// The Orion plug-in's small helpers: a flag as the events show it, and the module's SOAP client for
/// an address.
/// </summary>
internal static class BoolTextFormatter
{
    public static string Format(bool value)
    {
        return value ? Localization.Strings.Plugins.Integration.Orion.Event.Yes : Localization.Strings.Plugins.Integration.Orion.Event.No;
    }

    /// <summary>
    /// The client of the module at its base URL (the SOAP endpoint is "/soap/IOrionPro" under it).
    /// </summary>
    public static OrionProClient CreateOrionClient(string integrationModuleUrl)
    {
        return OrionPersonProvider.CreateOrionClient(integrationModuleUrl);
    }
}
