using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request to a server and the answers it sends back: ArchiveConnection under the name the
    /// configurator's server settings use (WaitAnswer is the next answer; null when all came).
    /// </summary>
    public class AnswerReceiver : ArchiveConnection
    {
        public AnswerReceiver(Request request)
            : base(request)
        {
        }

        public object WaitAnswer()
        {
            return ReceiveObject();
        }

        public static object GetAnswer(Request request)
        {
            return ExecuteRequest(request);
        }

        public static object ReceiveAnswer(ServerRequest request)
        {
            return ExecuteRequest(request);
        }

        /// <summary>Runs the command; the server's error, or null when it succeeded.</summary>
        public static Exception ExecuteCommand(CommandRequest request)
        {
            return SendRequest(request);
        }
    }
}
