namespace Gardalor.ClientServer
{
    public static class ServerUrlsExtensions
    {
        /// <summary>True for no URLs at all or for URLs without a local and an external address.</summary>
        public static bool IsUrlsNullOrEmpty(this ServerUrls urls)
        {
            return urls == null || (string.IsNullOrEmpty(urls.LocalUrl) && string.IsNullOrEmpty(urls.ExternalUrl));
        }
    }
}
