/// <summary>Carries out a command of the command line; throws UnknownCommandException for one it doesn't know.</summary>
public interface ICommandHandler
{
    void ExcecuteCommand(CommandLine command);
}
