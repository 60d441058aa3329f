/// <summary>The system's bot users as the server keeps them (BotUserService).</summary>
public interface IBotUserManager
{
}
