/// <summary>
/// Where a module registers the request processors it brings.
/// </summary>
public interface IProcessorRegistry
{
    void Register<TProcessor>();
}
