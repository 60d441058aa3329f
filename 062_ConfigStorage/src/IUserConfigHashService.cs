using Gardalor;
using Alarus.Config;
using Alarus.Config.ConfigHash;

/// <summary>
/// Per-user config hashes, used to tell whether a user's config view has changed.
/// </summary>
internal interface IUserConfigHashService : IService
{
	SingleUserConfigHash GetSingleUserConfigHashAsync(User user, string serverUrl);

	void Synchronize();
}
