namespace Localization.Strings.Configurator
{
    /// <summary>
    /// The code reads BotService both as a table (BotService.UserAdding) and as the place of tables
    /// (BotService.ResponseError.ServerError); as with Strings.FaceRecognitionPlugin, its tables are in
    /// Strings/Configurator/BotServiceTables (Main: its own keys) and this class joins them.
    /// </summary>
    public class BotService : BotServiceTables.Main
    {
        public class ResponseError : BotServiceTables.ResponseError
        {
        }
    }
}
