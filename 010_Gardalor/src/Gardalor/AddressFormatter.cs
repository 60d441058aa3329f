namespace Gardalor
{
    /// <summary>
    /// A client's address as the server keeps it, and the field names of the version answers.
    /// </summary>
    public static class AddressFormatter
    {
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
