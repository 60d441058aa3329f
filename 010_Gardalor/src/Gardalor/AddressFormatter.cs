namespace Gardalor
{
    /// <summary>
    /// A client's address as the server keeps it, the field names of the version answers, and how a
    /// frame source names the frames it gives (FrameLink); Default is by channel and time.
    /// </summary>
    public class AddressFormatter
    {
        public static readonly AddressFormatter Default = new AddressFormatter();

        public const string ClientAllowedVersionField = "client_allowed_version";
        public const string SDKAllowedVersionField = "sdk_allowed_version";
        public const string ClientVersionField = "server_client_version";
        public const string ServerVersionField = "server_version";
        public const string ServerFileVersionField = "server_file_version";
        public const string ServerVersionCustomPartField = "server_version_custom_part";

        public static string FormatAddress(string ipAddress, int port)
        {
            return ipAddress + ":" + port;
        }
    }
}
