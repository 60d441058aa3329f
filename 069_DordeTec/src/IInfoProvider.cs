/// <summary>
/// Supplies the current IInfo on request, and each new one as it comes.
/// </summary>
public interface IInfoProvider
{
    IInfo GetInfo();

    /// <summary>Raised with each new info.</summary>
    event InfoReceivedHandler InfoChanged;
}
