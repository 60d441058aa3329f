/// <summary>
/// Supplies the current IInfo on request.
/// </summary>
public interface IInfoProvider
{
    IInfo GetInfo();
}
