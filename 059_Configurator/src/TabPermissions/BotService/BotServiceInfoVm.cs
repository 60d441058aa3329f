namespace Configurator.TabPermissions.BotService
{
    /// <summary>One row of the bot service's info: what it is and its value.</summary>
    internal class BotServiceInfoVm
    {
        public string Name { get; set; }

        public string Info { get; set; }
    }
}
