namespace Gardalor.Security
{
    /// <summary>
    /// Where the server's SSL certificate comes from.
    /// </summary>
    public enum CertificateType
    {
        Default,
        Custom,
    }
}
