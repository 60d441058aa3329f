/// <summary>The base of the client's services.</summary>
public abstract class BaseService
{
}
