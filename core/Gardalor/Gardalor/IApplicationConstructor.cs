namespace Gardalor
{
    /// <summary>
    /// A program run by the application host (the configurator's and the archive player's form of IApplication).
    /// </summary>
    public interface IApplicationConstructor
    {
        void Construct(IServiceLocator serviceLocator);

        void Run(IApplicationTerminator appTerminator);

        void Release();
    }
}
