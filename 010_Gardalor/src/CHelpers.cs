using System.Configuration;

/// <summary>The program's common helpers: its general settings, from the program's app settings.</summary>
public class CHelpers
{
    public GeneralConfig GetGeneralConfig()
    {
        bool hardRemove;
        return new GeneralConfig
        {
            ShouldHardRemoveConfigOnStart = bool.TryParse(ConfigurationManager.AppSettings["ShouldHardRemoveConfigOnStart"], out hardRemove) && hardRemove
        };
    }
}
