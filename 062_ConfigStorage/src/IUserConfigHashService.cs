/*
 * Service giving one user's config hash for a server URL, plus a synchronize step.
 */
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.ConfigHash;

internal interface IUserConfigHashService : IService
{
	SingleUserConfigHash GetSingleUserConfigHashAsync(User user, string serverUrl);

	void Synchronize();
}
