using System.Collections.Generic;

/// <summary>Hands the program's command line to the registered handlers; a command no handler knows is logged.</summary>
public static class CommandDispatcher
{
    private static readonly List<ICommandHandler> Handlers = new List<ICommandHandler>();

    public static void RegisterHandler(ICommandHandler handler)
    {
        lock (Handlers)
            Handlers.Add(handler);
    }

    /// <summary>Runs the command the arguments hold (none when they are empty) through every handler.</summary>
    public static void Dispatch(string[] args)
    {
        if (args == null || args.Length == 0)
            return;
        var command = new CommandLine(args);
        ICommandHandler[] handlers;
        lock (Handlers)
            handlers = Handlers.ToArray();
        foreach (ICommandHandler handler in handlers)
        {
            try
            {
                handler.ExcecuteCommand(command);
            }
            catch (UnknownCommandException ex)
            {
                ErrorReporter.LogInfo(ex.Message);
            }
        }
    }
}
