using Gardalor;

/// <summary>The program the plug-in dispatcher runs: Construct takes its services, Run starts it, Release tears it down.</summary>
public interface IApplicationBase
{
    void Construct(IServiceLocator serviceLocator);

    void Run(AppTerminator appTerminator);

    void Release();
}
