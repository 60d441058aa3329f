using System.Threading.Tasks;

/// <summary>
/// Contract for one asynchronous request-processing step that takes no arguments and returns no
/// result.
/// </summary>
public interface IRequestProcessor
{
    Task ProcessRequestAsync();
}
