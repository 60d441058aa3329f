/*
 * Decides video wall licensing: an update clears the flag when any server's license params disable
 * the video wall and sets it otherwise, while checks return true during a grace period, then
 * return the flag and log each unlicensed result.
 */
using Gardalor.Config;
using System;
using System.Diagnostics;
using System.Linq;

internal class VideowallLicenseProtector
{
	/// <summary>
	/// 300000 ms is five minutes, counted from construction.
	/// </summary>
	private const int GracePeriodMilliseconds = 300000;

	private bool _isLicensed;

	private readonly Stopwatch _uptime;

	private readonly IAuthLogger _authLogger;

	public VideowallLicenseProtector(IAuthLogger authLogger)
	{
		_authLogger = authLogger;
		// Stays false until an update succeeds, so checks fail once the grace period ends.
		_isLicensed = false;
		_uptime = Stopwatch.StartNew();
	}

	public void UpdateVideowallLicense(CommonConfig config)
	{
		if (config == null)
		{
			throw new ArgumentNullException("config");
		}
		try
		{
			_isLicensed = !config.Servers.Any(server => server.LicParams != null && server.LicParams.IsVideoWallDisabled);
		}
		catch (Exception exception)
		{
			// On failure, such as a null server list, the previous flag is kept.
			LoggerFactory.GetLogger("VideowallLicenseProtector").LogException(exception, "Error trying to update a video wall license");
		}
	}

	public bool IsVideowallLicensed()
	{
		if (_uptime.ElapsedMilliseconds < GracePeriodMilliseconds)
		{
			return true;
		}
		if (!_isLicensed)
		{
			if (!_authLogger.GetLoggingContext().IsDebugOnly())
			{
				Loggers.ConfigStorageLogger.LogError("UnlicensedVideOwallusage.Not licensed using video walls.");
			}
			else
			{
				Loggers.ServerLogger.LogDebug("UnlicensedVideOwallusage.Not licensed using video walls.");
			}
		}
		return _isLicensed;
	}
}
