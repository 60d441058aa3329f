/// <summary>Shuts the machine down or restarts it.</summary>
public interface ISystemControlService
{
    void Shutdown();

    void Reboot();
}
