/// <summary>The bot service's account calls (MessengerBotClient).</summary>
internal interface IBotAccountService
{
}
