namespace Gardalor
{
    /// <summary>
    /// A program run by the application host: Construct takes its services from the locator, Run starts
    /// it, Release tears it down on shutdown.
    /// </summary>
    public interface IApplication
    {
        void Construct(IServiceLocator serviceLocator);

        void Run(IAppTerminator appTerminator);

        void Release();
    }
}
