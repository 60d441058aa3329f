namespace Gardalor.ClientServer
{
    /// <summary>
    /// Checks the requests of the server's request processors before they are carried out.
    /// </summary>
    public class RequestValidator
    {
    }
}
