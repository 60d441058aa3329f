/*
 * Answers permission questions for a caller described by AuthInfo, checked against the
 * CommonConfig read from the injected provider on every call. Each check first tests for the
 * configured super user, who is allowed everything. Otherwise it looks up the user with
 * GetAuthorizedUser and consults that user's group flags.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.ConfigProviding;
using System;
using System.Collections.Generic;

internal class AuthorizationService
{
	/// <summary>
	/// The provider is mandatory; the logger is stored as given without a null check.
	/// </summary>
	public AuthorizationService(IConfigProvider configStorageReader, IAuthLogger authLogger)
	{
		if (configStorageReader == null)
		{
			throw new ArgumentNullException("configStorageReader");
		}
		this._configProvider = configStorageReader;
		this._authLogger = authLogger;
	}

	/// <summary>
	/// Only ConfigStorageCorruptedException propagates from reading the config; any other failure
	/// is logged and treated as a denial. Access is granted when the credentials match a configured
	/// user or the super user, and each denial is logged with the request text and user name.
	/// </summary>
	public bool IsAuthorized(AuthInfo authInfo, string request)
	{
		if (authInfo == null)
		{
			throw new ArgumentNullException("authInfo");
		}
		CommonConfig config;
		try
		{
			config = this._configProvider.GetConfig();
		}
		catch (ConfigStorageCorruptedException)
		{
			throw;
		}
		catch (Exception ex)
		{
			ExceptionLogger.LogExceptionInfo(ex, "Auth.It is impossible to authorize: it is impossible to get config.");
			return false;
		}
		bool isAuthorized = config.GetAuthorizedUser(authInfo) != null || config.CheckSuperUser(authInfo);
		if (!isAuthorized)
		{
			ExceptionLogger.LogExceptionInfo(null, "Authorisation Error.Request =. " + request + ", user: " + authInfo.UserName + ".");
		}
		return isAuthorized;
	}

	public bool CanConfigure(AuthInfo authInfo, string request)
	{
		CommonConfig config = this._configProvider.GetConfig();
		// The super user is allowed regardless of groups; otherwise an unknown user gets false.
		if (this.IsSuperUserAuthInfo(authInfo, config))
		{
			return true;
		}
		User authorizedUser = config.GetAuthorizedUser(authInfo);
		return authorizedUser != null && authorizedUser.Group.CanConfigure;
	}

	public bool CanConfigureVideowall(AuthInfo authInfo, string request)
	{
		if (authInfo == null)
		{
			throw new ArgumentNullException("authInfo");
		}
		CommonConfig config = this._configProvider.GetConfig();
		if (this.IsSuperUserAuthInfo(authInfo, config))
		{
			return true;
		}
		User authorizedUser = config.GetAuthorizedUser(authInfo);
		return authorizedUser != null && authorizedUser.Group.CanConfigureVideowall;
	}

	public bool CanBrowseVideowall(AuthInfo authInfo, string request)
	{
		if (authInfo == null)
		{
			throw new ArgumentNullException("authInfo");
		}
		CommonConfig config = this._configProvider.GetConfig();
		if (this.IsSuperUserAuthInfo(authInfo, config))
		{
			return true;
		}
		User authorizedUser = config.GetAuthorizedUser(authInfo);
		// Permission to configure the video wall also implies permission to browse it.
		return authorizedUser != null && (authorizedUser.Group.CanBrowsingVideowall || authorizedUser.Group.CanConfigureVideowall);
	}

	public bool IsUserBlocked2(AuthInfo authInfo)
	{
		if (authInfo == null)
		{
			throw new ArgumentNullException("authInfo");
		}
		// A new checker is built on every call over a holder of the current config, so this class
		// keeps no checker between calls.
		return new UserBlockChecker(new CommonConfigHolder(this._configProvider.GetConfig()), new UserBlockStore(), new BlockPolicy()).IsUserBlocked(authInfo);
	}

	public bool IsAdmin(AuthInfo authInfo)
	{
		CommonConfig config = this._configProvider.GetConfig();
		return this.IsSuperUserAuthInfo(authInfo, config) || config.GetAuthorizedUser(authInfo)?.Group.IsAdmin == true;
	}

	private bool IsSuperUserAuthInfo(AuthInfo authInfo, CommonConfig storageConfig)
	{
		// The super user's credentials come from the config's SuperUser and SuperPass strings;
		// user name and user type must match exactly, while the password comparison ignores case.
		AuthInfo authInfo2 = AuthInfo.CreateFromStrings(storageConfig.SuperUser, storageConfig.SuperPass);
		return authInfo.UserName == authInfo2.UserName && authInfo.Password.Equals(authInfo2.Password, StringComparison.OrdinalIgnoreCase) && authInfo.UserType == authInfo2.UserType;
	}

	public bool CanUseServer(AuthInfo authInfo, Guid serverId)
	{
		CommonConfig config = this._configProvider.GetConfig();
		// Admins, including the super user, may use any server. For others, the answer is false as
		// soon as a channel binding names this server as main, replication, reserved or analytics
		// server and that channel forbids configuration for the user's group; with no such binding
		// it is true.
		if (this.IsAdmin(authInfo))
		{
			return true;
		}
		User authorizedUser = config.GetAuthorizedUser(authInfo);
		if (authorizedUser == null)
		{
			return false;
		}
		foreach (KeyValuePair<Guid, ChannelBindings> keyValuePair in config.ChannelsBindings)
		{
			if ((!(keyValuePair.Value.ServerId != serverId) || !(keyValuePair.Value.ReplicationServerId != serverId) || !(keyValuePair.Value.ReservedServerId != serverId) || !(keyValuePair.Value.VideoAnalyticsServerId != serverId)) && keyValuePair.Value.IsConfigureForbidden(authorizedUser.Group))
			{
				return false;
			}
		}
		return true;
	}

	private readonly IConfigProvider _configProvider;

	private readonly IAuthLogger _authLogger;
}
