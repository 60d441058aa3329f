/*
 * Disposable contract that returns a user's config for a server URL and imports raw config bytes.
 */
using Gardalor;
using Gardalor.Config;
using System;

public interface IUserConfigProvider : IDisposable
{
	CommonConfig TryGetConfigForUser(AuthInfo authInfo, string serverUrl, bool isImportantRequest);

	CommonConfig GetConfigForUserInternal(AuthInfo authInfo, string serverUrl);

	void ImportConfigBytes(byte[] configBytes);
}
