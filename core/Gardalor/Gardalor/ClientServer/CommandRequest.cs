using System;

namespace Gardalor.ClientServer
{
    /// <summary>
    /// A request the server carries out without an answer: it only reports an error (see
    /// ClientServerExchange.ExecSrvCmd).
    /// </summary>
    [Serializable, GardalorSerializable]
    public abstract class CommandRequest : ServerRequest
    {
        protected CommandRequest(ServerUrls serverUrls, AuthInfo authInfo)
            : base(serverUrls, authInfo)
        {
        }

        /// <summary>Sends the command; the server's error, or null when it succeeded.</summary>
        public new Exception EasyExec()
        {
            return DoAndGetErrorIfHave();
        }
    }
}
