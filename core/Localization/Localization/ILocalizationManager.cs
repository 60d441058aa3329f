namespace Localization
{
    /// <summary>
    /// Turns a string key ("GUI.Report.MessageNoData": table GUI.Report, key MessageNoData) into the
    /// text of the current language.
    /// </summary>
    public interface ILocalizationManager
    {
        string Translate(string key);
    }
}
