namespace Gardalor
{
    /// <summary>
    /// The command line a program hands to its application host; the host offers it to the services.
    /// </summary>
    public class CommandLineArgs2
    {
        public CommandLineArgs2(string[] args, bool isGuiApplication)
        {
            Args = args ?? new string[0];
            IsGuiApplication = isGuiApplication;
        }

        public string[] Args { get; }

        public bool IsGuiApplication { get; }
    }
}
