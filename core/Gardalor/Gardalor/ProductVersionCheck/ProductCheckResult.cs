namespace Gardalor.ProductVersionCheck
{
    /// <summary>
    /// Whether a program may work with a server: the server is of the program's product and speaks its
    /// protocol version; otherwise the message tells what differs.
    /// </summary>
    public class ProductCheckResult
    {
        private readonly string _message;

        public ProductCheckResult(string message)
        {
            _message = message;
        }

        public bool IsSuccessful()
        {
            return _message == null;
        }

        public string GetMessage()
        {
            return _message ?? string.Empty;
        }
    }
}
