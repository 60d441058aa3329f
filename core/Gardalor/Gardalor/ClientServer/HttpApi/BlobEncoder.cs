using System;

namespace Gardalor.ClientServer.HttpApi
{
    /// <summary>
    /// Binary event fields in the HTTP API: base64.
    /// </summary>
    public static class BlobEncoder
    {
        public static string Encode(byte[] data)
        {
            return Convert.ToBase64String(data);
        }
    }
}
