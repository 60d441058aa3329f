/// <summary>A service key of the server's module (ClientServerModule maps it to ConfigValue).</summary>
public interface ConfigKey
{
}

/// <summary>A service key of the server's module (ClientServerModule maps it to ConfigValue).</summary>
public interface SharedConfigKey
{
}

/// <summary>What ClientServerModule maps ConfigKey and SharedConfigKey to.</summary>
public class ConfigValue : ConfigKey, SharedConfigKey
{
}
