/// <summary>A service key of the server's module (ClientServerModule maps it to ProviderValue).</summary>
public interface ProviderKey
{
}

/// <summary>What ClientServerModule maps ProviderKey to.</summary>
public class ProviderValue : ProviderKey
{
}
