using System;
using System.Security.Cryptography;
using System.Text;
using Gardalor.Config;
using Newtonsoft.Json;

/// <summary>Hashes a common config (SHA-256 of its JSON form), so an unchanged config can be recognised.</summary>
public class ConfigHashProvider
{
    public static ConfigHashProvider Create()
    {
        return new ConfigHashProvider();
    }

    public string GetHash(CommonConfig commonConfig)
    {
        using (var sha = SHA256.Create())
        {
            return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(commonConfig))));
        }
    }
}
