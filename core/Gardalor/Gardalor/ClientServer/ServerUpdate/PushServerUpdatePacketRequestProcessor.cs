using System;
using System.IO;
using Gardalor.Config;
using Gardalor.ServerUpdate.Requests;

namespace Gardalor.ClientServer.ServerUpdate
{
    /// <summary>
    /// Keeps an uploaded server update packet in the server's data folder (ServerUpdate/ServerUpdatePacket.zip),
    /// replacing an earlier one. Only a user who may configure the system, or the system account, may upload.
    /// </summary>
    [RequestProcessorRegInfo(NeedAuth = true, NeedConfig = false, NeedLicense = false, NeedSameVersion = false, CanExecuteWhenIncorrectState = true)]
    public class PushServerUpdatePacketRequestProcessor : RequestProcessor<PushServerUpdatePacketRequest>
    {
        public const string PacketFileName = "ServerUpdatePacket.zip";

        private readonly IAuthorizator _authorizator;

        public PushServerUpdatePacketRequestProcessor(IAuthorizator authorizator)
        {
            _authorizator = authorizator;
        }

        public static string PacketPath
        {
            get { return Path.Combine(AppDataPaths.DataFolder, "ServerUpdate", PacketFileName); }
        }

        protected override Exception _ValidateRequestSafe(PushServerUpdatePacketRequest request)
        {
            if (!_authorizator.CanConfigure(request.AuthInfo) && !_authorizator.AuthenticateSuperUser(request.AuthInfo))
            {
                return new ServerAccessDeniedException("The user may not update the server");
            }
            if (request.PacketData == null || request.PacketData.Length == 0)
            {
                return new ServerRequestErrorException("The update packet is empty");
            }
            return null;
        }

        protected override void ProcessRequestInternal(PushServerUpdatePacketRequest request)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(PacketPath));
            File.WriteAllBytes(PacketPath, request.PacketData);
            LoggerFactory.GetLogger("ServerUpdate").LogInfo("Update packet of " + request.PacketData.Length + " bytes received");
        }
    }
}
