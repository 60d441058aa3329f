/// <summary>
/// Shared network limits: 10 s connect and read timeouts, 15 s send timeout, three retries.
/// </summary>
public static class NetworkTimeouts
{
	public const int ConnectTimeoutMs = 10000;
	public const int SendTimeoutMs = 15000;
	public const int ReadTimeoutMs = 10000;
	public const int MaxRetryCount = 3;
}
