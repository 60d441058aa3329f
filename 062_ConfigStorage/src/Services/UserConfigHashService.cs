using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using Gardalor;
using Gardalor.Config;
using Gardalor.Config.ConfigHash;

/// <summary>
/// The hash of the config a user gets from this server (MD5 of its stored form), kept by the user and
/// the config's revision; a client asks for it to know whether its config changed.
/// </summary>
internal class UserConfigHashService : IService, IUserConfigHashService
{
    private readonly ISingleServerConfigProvider _serverProvidingService;
    private readonly Dictionary<string, SingleUserConfigHash> _hashes = new Dictionary<string, SingleUserConfigHash>();

    public UserConfigHashService(ISingleServerConfigProvider serverProvidingService)
    {
        _serverProvidingService = serverProvidingService;
    }

    public SingleUserConfigHash GetSingleUserConfigHashAsync(User user, string serverUrl)
    {
        CommonConfig config = _serverProvidingService.ConfigProviderService.GetConfigForUserInternal(user.GetAuthInfo(), serverUrl);
        string key = user.Id + "|" + serverUrl + "|" + config.RevId;
        lock (_hashes)
        {
            SingleUserConfigHash hash;
            if (!_hashes.TryGetValue(key, out hash))
            {
                using (var md5 = MD5.Create())
                {
                    byte[] digest = md5.ComputeHash(Encoding.UTF8.GetBytes(ConfigDeserializer.Serialize(config)));
                    hash = new SingleUserConfigHash(config.RevId, BitConverter.ToString(digest).Replace("-", string.Empty));
                }
                _hashes[key] = hash;
            }
            return hash;
        }
    }

    /// <summary>Forgets the hashes of earlier revisions.</summary>
    public void Synchronize()
    {
        lock (_hashes)
        {
            _hashes.Clear();
        }
    }
}
