namespace Gardalor.ClientServer
{
    /// <summary>A request to a server and its answers: ArchiveConnection under the name some callers use.</summary>
    public class ServerRequestShell : ArchiveConnection
    {
        public ServerRequestShell(Request request)
            : base(request)
        {
        }

        /// <summary>The next object the server sent; null when it has sent everything.</summary>
        public object GetNextModelObject()
        {
            return ReceiveObject();
        }

        /// <summary>Sends the request and returns the one object the server answers with.</summary>
        public static object GetSingleModelObject(Request request)
        {
            return ExecuteRequest(request);
        }
    }
}
